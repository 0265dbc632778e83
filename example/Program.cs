using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// dotnet run --project example [SCENE] [--seed N]: loads SCENE (default "Start"), then reads
/// the player's input as commands, one a line, until standard input ends.
/// </summary>
public static class Program
{
	public static void Main(string[] args)
	{
		int seed = args.Contains("--seed") ? int.Parse(args[Array.IndexOf(args, "--seed") + 1]) : Environment.TickCount;
		Begin(args.FirstOrDefault(a => !a.StartsWith("--") && !int.TryParse(a, out _)) ?? "Start", seed);
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			Run(line);
		}
	}

	/// <summary>Registers the scene builders and runs the first frame of the scene.</summary>
	public static void Begin(string scene, int seed)
	{
		Host.Reset();
		UnityEngine.Random.InitState(seed);
		Scenes.Register();
		Host.Load(scene, false);
		Host.Frame();
	}

	/// <summary>wait S | press KEY S | click NAME | swipe X1 Y1 X2 Y2 [S] | send NAME METHOD | show NAME</summary>
	public static void Run(string line)
	{
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0)
		{
			return;
		}
		GameObject target = w.Length > 1 && w[0] is "click" or "send" or "show" ? GameObject.Find(w[1]) : null;
		float Number(int i) => float.Parse(w[i], CultureInfo.InvariantCulture);
		try
		{
			if (target == null && w[0] is "click" or "send" or "show")
			{
				Console.WriteLine("no object named " + w[1]);
			}
			else if (w[0] == "wait")
			{
				Host.Run(Number(1));
			}
			else if (w[0] == "press" && Enum.TryParse(w[1] + "Arrow", out KeyCode key))
			{
				Input.SetKey(key, true);
				Host.Run(Number(2));
				Input.SetKey(key, false);
			}
			else if (w[0] == "click")
			{
				target.SendMessage("OnMouseEnter");
				target.SendMessage("OnMouseDown");
				target.SendMessage("OnMouseExit");
			}
			else if (w[0] == "swipe")
			{
				int frames = Math.Max(1, (int)Math.Round((w.Length > 5 ? Number(5) : 0.2f) * 60f));
				Input.mouseButton = true;
				for (int i = 0; i <= frames; i++)
				{
					float t = (float)i / frames;
					Input.mousePosition = new Vector3(Number(1) + (Number(3) - Number(1)) * t, Number(2) + (Number(4) - Number(2)) * t, 0f);
					Host.Frame();
				}
				Input.mouseButton = false;
				Host.Frame();
			}
			else if (w[0] == "send")
			{
				target.SendMessage(w[2]);
			}
			else if (w[0] == "show")
			{
				Console.WriteLine(Show(target));
			}
			else
			{
				Console.WriteLine("unknown command: " + line);
			}
		}
		catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
		{
			Console.WriteLine("bad command: " + line);
		}
	}

	/// <summary>One line: the object's transform, whether it shows, and what its components show.</summary>
	public static string Show(GameObject go)
	{
		string text = go.name + " position " + go.transform.position + " rotation " + go.transform.eulerAngles + " scale " + go.transform.localScale + " active " + (go.renderer?.active ?? true);
		if (go.GetComponent("tk2dTextMesh") is tk2dTextMesh mesh)
		{
			text += " text \"" + mesh.committedText + "\"";
		}
		if (go.GetComponent("tk2dSprite") is tk2dSprite sprite)
		{
			text += " sprite " + sprite.spriteName;
		}
		if (go.animation != null)
		{
			text += " animation " + (go.animation.isPlaying ? go.animation.clip : "none");
		}
		if (go.audio != null)
		{
			text += " volume " + go.audio.volume.ToString("F2", CultureInfo.InvariantCulture) + (go.audio.isPlaying ? " playing" : " stopped");
		}
		if (go.rigidbody != null)
		{
			text += " velocity " + go.rigidbody.velocity;
		}
		return text;
	}
}
