/*
 * A mute toggle. When a click's 2D raycast hits a collider with this object's name, it flips
 * AudioListener.pause, which pauses all audio. It then shows the mute or unmute sprite to match.
 */
using UnityEngine;

public class SoundControl : MonoBehaviour {

	private SpriteRenderer SpRender;

	public Sprite ImgMute, ImgUnMute;

	void Start () {
		SpRender = this.gameObject.GetComponent<SpriteRenderer>();

		updateMute (AudioListener.pause);
	}
	
	// Update is called once per frame
	void Update () {

		// Refreshed every frame so that the icon follows pause changes made elsewhere.
		updateMute(AudioListener.pause);
		if(Input.GetMouseButtonDown(0)){
			Vector3 mousePosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			RaycastHit2D hit = Physics2D.Raycast(mousePosition, Vector2.zero);
			if(hit)
			{
				// Matching is by name, so a different object with the same name also toggles.
				if (hit.collider != null && hit.collider.name.Equals(gameObject.name))
				{
					updateMute(AudioListener.pause);
					AudioListener.pause = !AudioListener.pause;
					updateMute(AudioListener.pause);
				}
			}
		}

	}
	
	void OnMouseDown() {
	}
	void OnMouseUp() {
		
	}
	
	void OnMouseDrag() {
		updateMute(AudioListener.pause);
	}

	/// <summary>
	/// Picks the sprite from the current AudioListener.pause value itself.
	/// </summary>
	void updateMute(bool isMute) {
		if (AudioListener.pause) {
			SpRender.sprite = ImgMute;
		} else {
			SpRender.sprite = ImgUnMute;
		}
	}
}
