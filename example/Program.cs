using System;
using UnityEngine;

/// <summary>
/// The start: does the engine's part. It loads the splash, runs frames until the startup ad has
/// closed and the game is loaded, plays twenty seconds with taps on the enemy and prints the figures.
/// Progress is kept in PlayerPrefs.json beside the build, so the next run goes on from there.
/// </summary>
public static class Program
{
	public static void Main()
	{
		Scenes.Install();
		Engine.LoadLevel(0);
		Console.WriteLine("Splash (scene 0)");
		for (int i = 0; i < 600 && Application.loadedLevel != 1; i++) Engine.Frame();
		Console.WriteLine("Game (scene " + Application.loadedLevel + "), language " + Localization.language);
		Engine.Run(1f);

		for (int second = 0; second < 20; second++)
		{
			for (int tap = 0; tap < 5 && Enemy.CurrentEnemy != null; tap++)
			{
				Engine.Click(Enemy.CurrentEnemy.gameObject);
				Engine.Run(0.2f);
			}
			foreach (Units unit in Game_Statistic.GS.AllUnits) unit.BuyUnit();
			Hero.hero.BuyHeroLevel();
		}
		Game_Statistic.GS.Save();

		Console.WriteLine("Gold: " + DoubleToText.CheckNumber(Game_Statistic.Gold));
		Console.WriteLine("Kills: " + (Game_Statistic.Stat_Value_ShipKills + Game_Statistic.Stat_Value_Satellites + Game_Statistic.Stat_Value_CruiserKills));
		Console.WriteLine("Level: " + Game_Statistic.CurrentLocation);
		Console.WriteLine(Game_Statistic.GS.TextDPS.text);
	}
}
