using UnityEngine;

public class ChangeLanguage : MonoBehaviour {
	public Sprite[] sprite_language;	
	private SpriteRenderer rdSprite;
	public static SystemLanguage[] languages = new SystemLanguage[] {SystemLanguage.Vietnamese, SystemLanguage.English};
	
	void Start () {
		rdSprite = this.gameObject.GetComponent<SpriteRenderer> ();		
		int lan = PlayerPrefs.GetInt ("Language", -1);
		

		// -1 means no saved choice. The system language then picks its index in languages, or 1 if it
		// is not listed.
		if (lan == -1) {
			
			lan = 1;
			
			
			for(int i = 0; i < languages.Length; i++) {
				if(Application.systemLanguage == languages[i]) {
					lan = i;
					break;
				}
			}
		}
		// sprite_language needs an entry for every index that can be saved under Language.
		rdSprite.sprite = sprite_language [lan];
	}
	

	void Update () {
	
	}
}
