/*
 * A language button. It is shown bright if its index matches the saved language, or the
 * system-language default when none is saved, and greyed otherwise. Clicking saves the index and
 * reloads the main scene.
 */
using UnityEngine;

public class ChonNgonNgu : MonoBehaviour {
	
	private SpriteRenderer rdSprite;
	public int language;
	
	void Start () {
		rdSprite = this.gameObject.GetComponent<SpriteRenderer> ();		
		int lan = PlayerPrefs.GetInt ("Language", -1);
		
		if (lan == -1) {
						
						lan = 1;
						
						
						for (int i = 0; i < ChangeLanguage.languages.Length; i++) {
								if (Application.systemLanguage == ChangeLanguage.languages [i]) {
										lan = i;
				break;
				}
		}
		}
		if (lan == language) {
				rdSprite.color = new Color (1f, 1f, 1f);
		} else if (lan == -1 && language == 1) {
			rdSprite.color = new Color (1f, 1f, 1f);
		} else {
				rdSprite.color = new Color (0.3f, 0.3f, 0.3f);
		}
	}
	
	void Update () {
	
	}
	void OnMouseDown () {
		// The music object survives scene loads, so it is destroyed here before the reload.
		Destroy (MusicPlayer.Instance.gameObject);
		PlayerPrefs.SetInt ("Language", language);
		Application.LoadLevel ("MainScene");
	}
}
