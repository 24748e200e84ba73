// The start: loads the menu scene, then reads one typed command a line (a click a player would make)
// and shows the screen after each. It ends when the game quits or asks for the gameplay scene.
using System;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		MenuScene.Start();
		Console.Write(MenuScene.Screen());
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			Console.WriteLine("> " + line);
			Console.Write(MenuScene.Do(line));
			if (EngineHost.QuitRequested)
			{
				Console.WriteLine("The game quit.");
				return;
			}
			if (EngineHost.LoadedLevel != "Menu")
			{
				Console.Write(MenuScene.HandOff());
				return;
			}
		}
	}
}
