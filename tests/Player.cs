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

	public static GameObject Find(string name) => Engine.Objects.FirstOrDefault(g => g.name == name);

	public static T Get<T>(string name) => Find(name).GetComponent<T>();
}
