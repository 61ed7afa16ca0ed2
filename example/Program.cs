// The host: registers the scenes, starts at scene 0 and reads typed commands from standard input
// until the input ends or the game quits.
using System;
using System.Globalization;
using UnityEngine;

public static class Program {
	public static void Main() {
		CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Scenes.Register();
		PlayerLoop.StartGame();
		PlayerLoop.RunFrames(2);
		Commands.Run("screen");
		string line;
		while (!PlayerLoop.quit && (line = Console.ReadLine()) != null) Commands.Run(line);
	}
}
