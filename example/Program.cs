// The example host: does the engine's part of starting the game, reads typed commands and prints what the screen shows.
using System;
using UnityEngine;

public static class Program {
	public static void Main() {
		// Registers the scenes and runs MainScene's first frame, so a first show already lists the
		// main menu.
		Scenes.Start();
		Console.WriteLine("Commands: click X Y (pixels, origin bottom left, 960x640), key escape, drag DY, lift X Y, wait N, show");
		string line;
		// Ends at end of input or once Application.Quit has set Engine.quit; quit is tested first,
		// so no line is read after it.
		while (!Engine.quit && (line = Console.ReadLine()) != null) {
			// A blank line gives no words and an empty command, which the last branch ignores.
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			string command = words.Length > 0 ? words[0] : "";
			if (command == "click" && words.Length == 3) {
				Engine.Click(int.Parse(words[1]), int.Parse(words[2]));
			} else if (command == "key" && words.Length == 2 && words[1] == "escape") {
				Engine.Key(KeyCode.Escape);
			} else if (command == "drag" && words.Length == 2) {
				Engine.Drag(int.Parse(words[1]));
			} else if (command == "lift" && words.Length == 3) {
				Engine.Lift(int.Parse(words[1]), int.Parse(words[2]));
			} else if (command == "wait" && words.Length == 2) {
				Engine.Wait(int.Parse(words[1]));
			} else if (command == "show") {
				// loadedLevel indexes names because Scenes.Start registers the scenes in that same
				// order.
				Console.WriteLine("scene " + Scenes.names[Application.loadedLevel] + ", time scale " + Time.timeScale);
				foreach (string shown in Engine.Shown()) Console.WriteLine("  " + shown);
			} else if (command != "") {
				Console.WriteLine("unknown command: " + line);
			}
		}
		Console.WriteLine(Engine.quit ? "The game quit." : "End of input.");
	}
}
