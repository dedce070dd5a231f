/*
 * Sets each of the five star sprites from the heart count kept in CameraController: earned stars
 * get spStar2 and the rest get spStar1.
 */
using UnityEngine;

public class BGVictory : MonoBehaviour {

	public GameObject[] stars;
	public Sprite spStar1;
	public Sprite spStar2;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void finish(){
		gameObject.SetActive (true);
		// For example, with three hearts, stars 0 to 2 show spStar2 and stars 3 and 4 show
		// spStar1. The stars array needs at least five entries.
		for (int i = 0; i < CameraController.num_heart; i++) {
			SpriteRenderer spr = stars[i].GetComponent<SpriteRenderer> ();
			spr.sprite = spStar2;
		}
		for (int i = CameraController.num_heart; i < 5; i++) {
			SpriteRenderer spr = stars[i].GetComponent<SpriteRenderer> ();
			spr.sprite = spStar1;
		}

	}
}
