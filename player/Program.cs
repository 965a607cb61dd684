/*
 * Drives the game from text commands. Run points Engine's output and scene builder at the player,
 * starts scene 0 and runs one frame. It then reads lines until input ends or Application.Quit sets
 * Engine.quit. Do turns each line into pointer, key or wait input and advances Engine.Frame. A
 * malformed command prints "cannot follow", while an unknown name or command word only prints a
 * notice.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

/// <summary>
/// The player: does the Unity player's part. It loads scene 0, runs the frames and turns the typed
/// commands into mouse and key input.
/// </summary>
public static class Program
{
	public static void Main() => Run(Console.In, Console.Out);

	public static void Run(TextReader input, TextWriter output)
	{
		Engine.Out = output;
		Engine.Build = Scenes.Build;
		Engine.Start(0);
		Engine.Frame();
		for (string line; !Engine.quit && (line = input.ReadLine()) != null;)
			if (!Do(line.Split(' ', StringSplitOptions.RemoveEmptyEntries)))
				output.WriteLine("cannot follow: " + line);
	}

	static bool Do(string[] w)
	{
		if (w.Length == 0)
			return true;
		float x = 0, y = 0;
		// A point needs exactly two more words, both invariant-culture floats, as in "click 1.5
		// -2"; otherwise x and y stay 0.
		bool point = w.Length == 3 && Number(w[1], out x) && Number(w[2], out y);
		switch (w[0])
		{
			case "click":
			case "press":
				if (!point)
				{
					var g = w.Length == 2 ? GameObject.Find(w[1]) : null;
					if (g == null)
						return NoObject(w);
					x = g.transform.position.x;
					y = g.transform.position.y;
				}
				Engine.Mouse = new Vector3(x, y, 0);
				Hold(true);
				// Press and release each take a frame. A click therefore gives OnMouseDown, then
				// on the next frame OnMouseUp, plus OnMouseUpAsButton if the pressed object is
				// still under the point.
				if (w[0] == "click")
					Hold(false);
				return true;
			case "move":
				if (!point)
					return false;
				var to = new Vector3(x, y, 0);
				// Steps the pointer 0.1 units a frame, with the button left as it is, and lands
				// exactly on the target: from (0,0) to (1,0) takes about ten frames.
				for (float d; !Engine.quit;)
				{
					var step = to - Engine.Mouse;
					d = (float)Math.Sqrt(step.x * step.x + step.y * step.y);
					Engine.Mouse = d <= 0.1f ? to : Engine.Mouse + step * (0.1f / d);
					Engine.Frame();
					if (d <= 0.1f)
						break;
				}
				return true;
			case "release":
				Hold(false);
				return true;
			case "key":
				if (w.Length != 2 || !Enum.TryParse(w[1], out Engine.Key))
					return false;
				Engine.Frame();
				Engine.Key = KeyCode.None;
				return true;
			case "wait":
				if (w.Length != 2 || !Number(w[1], out x))
					return false;
				// At 60 frames a second, wait 0.5 runs 30 frames; zero or less runs none.
				for (int i = (int)Math.Round(x * 60); i > 0 && !Engine.quit; i--)
					Engine.Frame();
				return true;
			case "show":
				var o = w.Length == 2 ? Engine.Objects.FirstOrDefault(g => g.name == w[1]) : null;
				if (o == null)
					return NoObject(w);
				var t = o.transform;
				Engine.Out.WriteLine($"{o.name} position {t.position} scale {t.localScale} angle {t.eulerAngles.z.ToString("0.###", CultureInfo.InvariantCulture)} active {o.activeInHierarchy}");
				foreach (var c in o.GetComponents<Component>().Where(c => !(c is Transform)))
					Engine.Out.WriteLine("  " + c);
				return true;
			default:
				Engine.Out.WriteLine("unknown command: " + w[0]);
				return true;
		}
	}

	static bool NoObject(string[] w)
	{
		Engine.Out.WriteLine("no object " + string.Join(" ", w.Skip(1)));
		return true;
	}

	static void Hold(bool held)
	{
		Engine.Held = held;
		Engine.Frame();
	}

	static bool Number(string s, out float f) => float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out f);
}
