using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Opens the game as the example does, then plays it with the example's own input lines.
public abstract class Play {
	protected readonly StringWriter output = new StringWriter();

	protected Play() {
		Console.SetOut(output);
		Program.Open();
	}

	// Returns what the game printed for these lines.
	protected string Do(params string[] lines) {
		output.GetStringBuilder().Clear();
		foreach (var line in lines) Program.Do(line);
		return output.ToString();
	}

	protected static Vector3 At(string name) => GameObject.Find(name).transform.position;
	protected static float Scale(string name) => GameObject.Find(name).transform.localScale.x;
}
