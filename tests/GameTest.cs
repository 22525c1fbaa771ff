// The base of the job tests: a fresh start of the game through the host, with its own PlayerPrefs file, the game's
// static state as at launch, and the host's commands and screen print at hand.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using MadOBall3D.Example;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Tests run one at a time because they all share GameController's static fields.
/// </summary>
public abstract class GameTest : IDisposable
{
	protected readonly StringWriter Output = new StringWriter();
	protected readonly Host Host;
	/// <summary>
	/// Each test gets its own prefs file with a unique name, and Dispose deletes it.
	/// </summary>
	protected readonly string PrefsFile = Path.Combine(Path.GetTempPath(), "madoball-prefs-" + Guid.NewGuid() + ".txt");

	// The game's static fields as the game launched, restored before each test.
	static readonly (FieldInfo field, object value)[] launchState = typeof(GameController).Assembly.GetTypes()
		.Where(t => !t.IsGenericTypeDefinition).SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
		.Where(f => !f.IsLiteral && !f.IsInitOnly).Select(f => (f, Copy(f.GetValue(null)))).ToArray();

	/// <summary>
	/// Arrays are copied element by element, nested arrays included, so a test writing into an
	/// array cannot alter the saved launch value. Any other reference is kept as the same object,
	/// and changes made inside it are not undone.
	/// </summary>
	static object Copy(object value)
	{
		if (!(value is Array array))
		{
			return value;
		}
		// The copy has the same element type and length as the source.
		Array copy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
		for (int i = 0; i < array.Length; i++)
		{
			copy.SetValue(Copy(array.GetValue(i)), i);
		}
		return copy;
	}

	protected GameTest()
	{
		// The restore copies again, so the stored launch state is never the instance a test
		// modifies.
		foreach ((FieldInfo field, object value) in launchState)
		{
			field.SetValue(null, Copy(value));
		}
		OpenFeint.ResetForTest();
		Debug.quiet = true;
		Host = new Host(Output);
	}

	protected void Start(string scene, int width = 480, int height = 320)
	{
		Host.Start(scene, width, height, PrefsFile);
	}

	// Runs typed commands, as a player would type them; returns what they printed.
	protected string Run(params string[] commands)
	{
		// The output is cleared first, so the return value holds only what these commands printed.
		Output.GetStringBuilder().Clear();
		foreach (string command in commands)
		{
			Host.Run(command);
		}
		return Output.ToString();
	}

	// In a level scene, after the commands before the intro (a log-in): two fingers skip the intro, READY at once, GO,
	// then the ball plays from the spawn point (frame 151) and the HUD scripts run (frame 152).
	protected string ToPlay(params string[] before)
	{
		// One frame lets the scene's Start run before the pre-intro commands.
		Run("frames 1");
		Run(before);
		return Run("tap2", "frames 151");
	}

	// A race on the track the level scene was started at: the ball lands, rolls for the given frames and reaches the
	// finish; returns the end screen.
	protected string Race(int frames, params string[] before)
	{
		ToPlay(before);
		// The ball has to land before it can roll. The 200 frames after reaching the finish let
		// the end screen come up.
		return Run("hit floor", "frames " + frames, "enter EndLevel", "frames 200");
	}

	protected string Screen()
	{
		return Run("screen");
	}

	protected static T Get<T>(string objectName) where T : Component
	{
		return GameObject.Find(objectName).GetComponent<T>();
	}

	public void Dispose()
	{
		// File.Delete does not throw when the test never wrote the file.
		File.Delete(PrefsFile);
	}
}
