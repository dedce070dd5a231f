/*
 * Handles left mouse clicks on this button. Each frame a click is raycast at its world point, and
 * a hit counts only if the collider's name equals this object's name. The tag then picks the
 * action: quit through MyAdvertisement, load a scene, or show or hide object1. Actions that show
 * or hide object1 for pausing also set Time.timeScale to 0 or 1.
 */
using UnityEngine;

public class Button : MonoBehaviour {
	public GameObject object1;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		if(Input.GetMouseButtonDown(0))
		{
			Vector3 wp = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			Vector2 touchPos = new Vector2(wp.x, wp.y);
			
			RaycastHit2D hit = Physics2D.Raycast(touchPos, Vector2.zero);
			// The match is by name, not by reference, so any collider that shares this object's
			// name triggers the button.
			if( hit && hit.collider != null && (hit.collider.name).Equals(this.gameObject.name))
			{
				if (tag.Equals("BtnExit")) {
						MyAdvertisement.ExitGame ();
				}else 
				if (tag.Equals("BtnPlay")) {
						Application.LoadLevel ("SelectLevelScene");
				}else 
				if(tag.Equals("btn_tieptuc")){
					AutoFade.LoadLevel("PlayScene", .1f, .5f, Color.black);
					// Time.timeScale carries over when a scene loads, so the pause set to 0 has to
					// be undone here.
					Time.timeScale = 1;
				} else
				if(tag.Equals("btn_ketthuc")){
					AutoFade.LoadLevel("SelectLevelScene", .1f, .5f, Color.black);
					Time.timeScale = 1;
				} else
				if(tag.Equals("BtnPause")){
					object1.SetActive(true);
					Time.timeScale = 0;
				} else
				if(tag.Equals("btn_khong")){
					object1.SetActive(false);
					Time.timeScale = 1;
				} else
				if(tag.Equals("BtnQuaylai")){
					AutoFade.LoadLevel("MainScene", .1f, .5f, Color.black);
					Destroy(MusicPlayer.Instance.gameObject);
				} else if(tag.Equals("btn_caidat")) {
					object1.SetActive(true);
				}
			} 
		}
	}
}
