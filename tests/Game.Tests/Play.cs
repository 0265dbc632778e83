using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Drives the example's scenes as a player does, with the example's own commands.</summary>
static class Play
{
	/// <summary>Starts the example on a scene and returns what the game prints from then on.</summary>
	public static StringWriter Begin(string scene = "Start", int seed = 1)
	{
		var output = new StringWriter();
		Console.SetOut(output);
		Program.Begin(scene, seed);
		return output;
	}

	public static void Do(params string[] commands)
	{
		foreach (string command in commands)
		{
			Program.Run(command);
		}
	}

	/// <summary>From the title menu through the intro and the countdown: the run has started.</summary>
	public static StringWriter Run()
	{
		StringWriter output = Begin();
		Do("wait 0.5", "click boton_jugar", "wait 1", "click skip_intro", "wait 5.2");
		return output;
	}

	public static GameObject Find(string name) => GameObject.Find(name);
	public static T Get<T>(string name) where T : Component => (T)GameObject.Find(name).GetComponent(typeof(T));
	public static Vector3 At(string name) => GameObject.Find(name).transform.position;
	public static string Text(string name) => Get<tk2dTextMesh>(name).committedText;
	public static string Sprite(string name) => Get<tk2dSprite>(name).spriteName;
}
