// Stand-in for the scene-fade script the game took from outside, written from its callers: fades out to a
// colour, loads the level, fades in, then removes itself. It counts real frames, so it runs while time is stopped.
using UnityEngine;

public class AutoFade : MonoBehaviour {
	string level;
	float fadeOutTime, fadeInTime, time;
	Color color;
	bool loaded;

	public static void LoadLevel(string level, float fadeOutTime, float fadeInTime, Color color) {
		GameObject fader = new GameObject("AutoFade");
		DontDestroyOnLoad(fader);
		AutoFade fade = fader.AddComponent<AutoFade>();
		fade.level = level;
		fade.fadeOutTime = fadeOutTime;
		fade.fadeInTime = fadeInTime;
		fade.color = color;
	}

	void Update() {
		time += 1f / 60;
		if (!loaded && time >= fadeOutTime) {
			loaded = true;
			time = 0;
			Application.LoadLevel(level);
		} else if (loaded && time >= fadeInTime) {
			Destroy(gameObject);
		}
	}

	void OnGUI() {
		float alpha = loaded ? 1 - time / fadeInTime : time / fadeOutTime;
		GUI.Label(new Rect(0, 0, Screen.width, Screen.height), "fade " + new Color(color.r, color.g, color.b, alpha), GUI.skin.label);
	}
}
