using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class MenuTests : Play {
	[Fact]
	public void OpeningShowsTheMenuBouncingWithOneAdObject() {
		var xs = new List<float>();
		for (int i = 0; i < 150; i++) {
			Do("wait 0.03");
			xs.Add(At("more").x);
		}
		Assert.Single(GameObject.FindGameObjectsWithTag("Plugin"));
		int moved = xs.FindIndex(x => Math.Abs(x + 3) > 0.3f);
		int back = xs.FindIndex(Math.Max(moved, 0), x => Math.Abs(x + 3) < 1e-4f);
		Assert.True(moved >= 0 && back > moved);
	}
}
