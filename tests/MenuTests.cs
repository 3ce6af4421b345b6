/*
 * Checks the menu scene from a fresh start: its bouncing buttons, the screen sleep setting, the
 * single ad object, the back key and the store links.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : Play {
	[Fact]
	public void OpeningKeepsTheMenuBouncingWithOneAdObject() {
		var xs = new List<float>();
		bool others = false;
		for (int i = 0; i < 150; i++) {
			Do("wait 0.03");
			xs.Add(At("more").x);
			others |= At("review").x != 3 && Scale("play") != 1 && Scale("jolly") != 1;
		}
		Assert.Equal(-1, Screen.sleepTimeout);
		int moved = xs.FindIndex(x => Math.Abs(x + 3) > 0.3f);
		// moved is the first sample more than 0.3 from -3, and back is the first later one within
		// 1e-4 of it; the Contains below requires a further move, so the bounce repeats.
		int back = xs.FindIndex(Math.Max(moved, 0), x => Math.Abs(x + 3) < 1e-4f);
		Assert.True(moved >= 0 && back > moved && others);
		Assert.Contains(xs.Skip(back), x => Math.Abs(x + 3) > 0.3f);
		var ad = GameObject.FindGameObjectWithTag("Plugin");
		Do("click menu levels", "key Escape", "wait 0.1");
		// Going to levels and back must keep the same ad object rather than add a second one.
		Assert.Same(ad, Assert.Single(GameObject.FindGameObjectsWithTag("Plugin")));
	}

	[Fact]
	public void BackKeyQuitsTheGame() {
		// The show line is never run, because Main's loop checks Host.quit before reading the next
		// line.
		Console.SetIn(new StringReader("key Escape\nshow\n"));
		Program.Main();
		Assert.EndsWith("Quit\n", output.ToString());
	}

	[Fact]
	public void LevelsButtonPlaysSplashAndOpensLevelSelect() {
		Assert.Equal("Play splash\nLoadLevel levels\n", Do("click menu levels"));
		Assert.Equal("levels", Application.loadedLevelName);
	}

	[Fact]
	public void StoreButtonsOpenTheirPages() {
		var said = Do("click menu more", "click menu rate", "click menu jolly", "click menu hand", "click menu abc");
		var pages = said.Split('\n', StringSplitOptions.RemoveEmptyEntries);
		Assert.Equal(5, pages.Distinct().Count(p => p.StartsWith("OpenURL https://play.google.com/store/apps/")));
	}
}
