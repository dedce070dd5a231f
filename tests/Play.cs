// Helpers that play the game through the example's scenes and the engine stand-in's frame loop.
using System;
using System.Linq;
using UnityEngine;

public class Play {
	// A new start of the game for each test.
	public Play() { Scenes.Start(); }

	protected static string Scene { get { return Scenes.names[Application.loadedLevel]; } }
	protected static bool Shows(string text) { return Engine.Shown().Any(line => line.Contains(text)); }
	protected static GameObject Find(string name) { return GameObject.Find(name); }
	protected static CameraController Game { get { return Camera.main.GetComponent<CameraController>(); } }

	// The digits a NumText draws under its digit tag, left to right.
	protected static string Digits(string tag) {
		return string.Concat(GameObject.FindGameObjectsWithTag("SCORE_SPRITE_" + tag).OrderBy(g => g.transform.position.x).Select(g => g.name[0]));
	}

	protected static void Click(GameObject g) {
		Vector3 p = Camera.main.WorldToScreenPoint(g.transform.position);
		Engine.Click(p.x, p.y);
	}

	// Waits at most the given frames for a condition.
	protected static bool WaitFor(Func<bool> condition, int frames) {
		for (int i = 0; i < frames && !condition(); i++) Engine.Frame();
		return condition();
	}

	// From the main menu to level 1 of PlayScene.
	protected static void StartLevel() {
		Engine.Click(480, 320);
		Engine.Click(480, 480);
		Engine.Frame();
	}

	// The lane of the first zombie, from its path.
	protected static int ZombieLane() { return (int)Math.Round((2 - Game.listZombieLives[0].transform.position.y) / 1.5f); }

	// Drops that many of the shooter's bullets on a zombie at once and runs a frame.
	protected static void Shoot(GameObject zombie, int bullets) {
		GameObject pea = Find("card_shooter").GetComponent<chon_cay>().cay.GetComponent<Cay>().dan;
		for (int i = 0; i < bullets; i++) UnityEngine.Object.Instantiate(pea, zombie.transform.position, Quaternion.identity);
		Engine.Frame();
	}

	// Chooses the card (1 to 4) and plants it in cell (column, lane).
	protected static void Plant(int card, int column, int lane) {
		Engine.Click(48 + 80 * card, 600);
		Engine.Click(160 + 80 * column, 448 - 96 * lane);
	}
}
