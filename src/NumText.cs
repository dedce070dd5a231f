using UnityEngine;

public class NumText : MonoBehaviour
{
	
	
	// How much space between each digit will there be?
	public float SPRITE_WIDTH;
	public int index;

	private string SPRITE_TAG = "SCORE_SPRITE_";

	void Start ()
	{
		// Each instance gets its own digit tag, e.g. text_sun with index 2 gives
		// SCORE_SPRITE_text_sun2. The tag must exist in the tag list, or assigning it throws.
		if (index == 0) {
						SPRITE_TAG += this.tag;
				} else {
						SPRITE_TAG = SPRITE_TAG + this.tag + index;
				}
		if(this.tag.Equals("text_sun")) {
			UpdateScore(chon_cay.tong_tien);
		}else if(this.tag.Equals("text_heart")) {
			UpdateScore(5);
		}


	}
	// Deletes any old gameobjects with this tag.
	public void DestroyDigits() {
		GameObject[] oldDigits = GameObject.FindGameObjectsWithTag(SPRITE_TAG);
		foreach(GameObject oldDigit in oldDigits) {
			Destroy(oldDigit);
		}
	}

	public void UpdateScore(int score) {
		// Start by destroying the preexisting text.
		GameObject[] oldDigits = GameObject.FindGameObjectsWithTag(SPRITE_TAG);
		foreach(GameObject oldDigit in oldDigits) {
			Destroy(oldDigit);
		}
		
		// Then print the new score.
		string theScore = score.ToString();
		// A negative score draws nothing, though the old digits are still cleared.
		if(score >= 0) {
			for(int i = 0; i < theScore.Length; i++) {
				// Find the asset that corresponds to the digit we're trying to print, then instantiate a copy of that..
				GameObject digit = Instantiate<GameObject>(GameObject.Find(theScore.Substring(i,1)));
				
				// Tag it properly, attach to this object, and set the position.
				digit.tag = SPRITE_TAG;
				digit.transform.parent = this.transform;
				// Digits run left to right SPRITE_WIDTH apart, at z -1 in front of the parent.
				digit.transform.localPosition = new Vector3(i * SPRITE_WIDTH, 0f, -1f);
			}
		}}

}
