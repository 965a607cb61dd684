using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Runs the player from a fresh start on typed commands and gives back what it printed.</summary>
static class Player
{
	public static string Play(params string[] commands)
	{
		typeof(GameManager_A).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		var output = new StringWriter();
		Program.Run(new StringReader(string.Join("\n", commands)), output);
		return output.ToString();
	}

	/// <summary>From the menu to the mixing scene with the cake and, for cake 1, the flavour.</summary>
	public static string ToMixing(int cake, int flavour = 4) => cake == 1
		? $"click Play\nwait 1\nclick Cake1\nwait 1\nclick Next\nwait 2\nclick Select_Flav{flavour}\nwait 1\nclick Next\nwait 1"
		: "click Play\nwait 1\nclick Cake2\nwait 1\nclick Next\nwait 2";

	/// <summary>Drags the ingredient into the bowl and waits for its pour.</summary>
	public static string Drop(string name) => $"press {name}\nmove 0 1\nrelease\nwait 6";

	/// <summary>Every ingredient in turn, the stir to the clip's end, then Next.</summary>
	public static string Mix(int cake) =>
		string.Join("\n", new[] { "Flour", "Egg4", "Egg1", "Butter", "Sugar", "Salt", "Powder", "Milk" }.Select(Drop))
		+ (cake == 1 ? "\n" + Drop("Plate") : "") + "\npress Spoon\nmove 0 0\nwait 5\nrelease\nclick Next\nwait 1";

	/// <summary>Scene 4: pour, the bowl into the oven, bake, Next.</summary>
	public const string Bake = "press Bowl6\nmove 0.9 -1.7\nwait 3\nrelease\nwait 2\nclick Door\nwait 1\npress Bowl1\nmove 0 1\nrelease\nwait 1\nclick Btn\nwait 9\nclick Next\nwait 1";

	/// <summary>Scene 6: two pours, both bowls into the oven, bake, Next.</summary>
	public const string BakeTwo = "press Bowl3\nmove 0.9 -1.7\nwait 3\nrelease\nwait 1\npress Bowl3\nmove 0.9 -1.7\nwait 3\nrelease\nwait 2\nclick Door\nwait 1\npress Bowl4\nmove 0 1\nrelease\nwait 1\npress Bowl5\nmove 0 1\nrelease\nwait 1\nclick Btn\nwait 9\nclick Next\nwait 1";

	/// <summary>
	/// Presses the piping and sweeps its nozzle, 0.5 left of and below the mouse, along the rows of masks
	/// from y up, coming down and turning outside them at x 2.3 and -2.3.
	/// </summary>
	public static string Sweep(float y, int rows = 6) => "press Piping\nmove 2.8 1.79\n" + string.Join("\n", Enumerable.Range(0, rows).Select(r =>
		FormattableString.Invariant($"move {(r % 2 == 0 ? 2.8 : -1.8)} {y + 0.25f * r + 0.5f}\nmove {(r % 2 == 0 ? -1.8 : 2.8)} {y + 0.25f * r + 0.5f}")));

	/// <summary>Clicks on the cake, each a bite in the eating stage.</summary>
	public static string Bites(int count) => string.Join("\n", Enumerable.Range(0, count).Select(i => FormattableString.Invariant($"click {i * 0.1f - 1} 0")));

	public static GameObject Find(string name) => Engine.Objects.FirstOrDefault(g => g.name == name);

	public static T Get<T>(string name) => Find(name).GetComponent<T>();
}
