using UnityEngine;

public class ExitGame: MonoBehaviour {
	
	
	// Update is called once per frame
	void Update () {
		// On Android the back button reports as Escape, so back also quits.
		if (Input.GetKeyDown (KeyCode.Escape)) {
			Application.Quit();
			
		}
	}
}
