using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game as a player would, in the example's scenes. The game keeps its state in statics,
/// so a start first puts every static of the game and the stand-ins back as a new process has them.
/// </summary>
static class Play
{
	static readonly string prefsFile = Path.Combine(Path.GetTempPath(), "game-tests-" + Environment.ProcessId + ".json");

	static (FieldInfo field, object value)[] initial;

	/// <summary>
	/// A new process on this machine: every static is back at its first value (collections empty),
	/// and the saved prefs stay.
	/// </summary>
	public static void Restart(string culture = "en-US")
	{
		initial ??= new[] { typeof(Game_Statistic).Assembly, typeof(Engine).Assembly }
			.SelectMany(a => a.GetTypes()).Where(t => !t.IsGenericTypeDefinition && !t.Name.StartsWith("<"))
			.SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
			.Where(f => !f.IsLiteral && !f.IsInitOnly).Select(f => (f, f.GetValue(null))).ToArray();
		foreach ((FieldInfo field, object value) in initial)
			field.SetValue(null, value is Array a ? Array.CreateInstance(a.GetType().GetElementType(), a.Length)
				: value is IEnumerable && !(value is string) ? Activator.CreateInstance(value.GetType()) : value);
		PlayerPrefs.filePath = prefsFile;
		CultureInfo.CurrentUICulture = new CultureInfo(culture);
		UnityEngine.Random.InitState(1);
		Scenes.Install();
	}

	/// <summary>A first start: no saved prefs.</summary>
	public static void Fresh(string culture = "en-US")
	{
		File.Delete(prefsFile);
		Restart(culture);
	}

	/// <summary>From the splash into the game, after the game's first frames.</summary>
	public static void ToGame()
	{
		Engine.LoadLevel(0);
		for (int i = 0; i < 600 && Application.loadedLevel != 1; i++) Engine.Frame();
		Assert.Equal(1, Application.loadedLevel);
		Engine.Run(0.1f);
	}

	/// <summary>A fresh start straight into the game.</summary>
	public static Game_Statistic Game()
	{
		Fresh();
		ToGame();
		return Game_Statistic.GS;
	}

	public static T Find<T>(Func<T, bool> match) where T : class
	{
		return Engine.FindAll<T>().First(match);
	}

	/// <summary>Taps the current enemy and waits for the shot to land.</summary>
	public static void Tap()
	{
		Assert.True(Engine.Click(Enemy.CurrentEnemy.gameObject));
		Engine.Run(0.5f);
	}

	/// <summary>Kills the current enemy with one blow, then waits out the respawn.</summary>
	public static void Kill()
	{
		Enemy.CurrentEnemy.Damage(Enemy.CurrentEnemy.CurrentShield + Enemy.CurrentEnemy.CurrentHP);
		Engine.Run(0.7f);
	}

	/// <summary>Releases Esc and runs the frame that reads it.</summary>
	public static void Escape()
	{
		Engine.PressKey(KeyCode.Escape);
		Engine.Frame();
	}

	public static void SetGold(double gold)
	{
		Game_Statistic.Gold = Game_Statistic.CopyGold = gold;
	}
}
