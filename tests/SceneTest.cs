using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The engine stand-in is static state: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts as a fresh launch: no scene, nothing saved, Const as the game starts it.
/// Scenes are the example's, played through the example's actions.
/// </summary>
public abstract class SceneTest
{
	static readonly FieldInfo[] constFields = typeof(Const).GetFields(BindingFlags.Public | BindingFlags.Static);
	static readonly object[] launch = constFields.Select(f => Copy(f.GetValue(null))).ToArray();

	protected SceneTest()
	{
		Engine.Reset();
		for (int i = 0; i < constFields.Length; i++)
			constFields[i].SetValue(null, Copy(launch[i]));
		Scenes.Register();
		Answer("");
	}

	static object Copy(object value)
	{
		Array array = value as Array;
		return array != null ? array.Clone() : value;
	}

	protected static void Load(string scene)
	{
		Engine.Load(scene);
		Engine.Wait(0.1f);
	}

	protected static void Play(string action)
	{
		Assert.True(Program.Play(action), action);
	}

	/// <summary>
	/// What the console shows while the action plays.
	/// </summary>
	protected static string Shown(string action)
	{
		StringWriter screen = new StringWriter();
		TextWriter console = Console.Out;
		Console.SetOut(screen);
		Play(action);
		Console.SetOut(console);
		return screen.ToString();
	}

	/// <summary>
	/// The answers the player gives the next native popups, one a line.
	/// </summary>
	protected static void Answer(string answers)
	{
		Console.SetIn(new StringReader(answers));
	}

	protected static string Text(string path)
	{
		return GameObject.Find(path).GetComponent<UILabel>().text;
	}

	protected static T Find<T>(string path) where T : Component
	{
		return GameObject.Find(path).GetComponent<T>();
	}
}
