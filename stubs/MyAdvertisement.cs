// Stand-in for the ad service wrapper: it shows no ad.
using UnityEngine;

public static class MyAdvertisement {
	public static void ShowFullNormal() { }

	public static void ExitGame() {
		Application.Quit();
	}
}
