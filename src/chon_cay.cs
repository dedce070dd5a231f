/*
 * A clickable sprite that, when clicked with tong_tien at least gia, switches to da_chon and
 * becomes the shared duoc_chon, resetting the previous one to du_tien. While showing dang_cho, it
 * counts count_delay down once per frame and returns to du_tien at the end.
 */
using UnityEngine;

public class chon_cay : MonoBehaviour {

	public Sprite da_chon;
	public Sprite dang_cho;
	public Sprite du_tien;
	public static chon_cay duoc_chon;
	public SpriteRenderer rdSprite;
	public int gia;
	public float delay;
	public float count_delay;//đếm
	public static int tong_tien;

	public GameObject cay;
	public Xeng icon_xeng;

	private NumText num_controller;

	void Start () {
		// Each instance's Start resets the shared static total.
		tong_tien = 250;
		rdSprite = gameObject.GetComponent<SpriteRenderer>();
		count_delay = delay;

		// Get the digit display script attached to this GameObject
		num_controller = (NumText)gameObject.GetComponent(typeof(NumText));
		num_controller.SPRITE_WIDTH = 0.15f;
	}

	void Update () {
		if (rdSprite.sprite == dang_cho) {
			if (count_delay >= 0) {
				// The display changes every 100 frames; delay 300 shows 3, 2, 1, 0.
				if(count_delay % 100 == 0) {
					num_controller.UpdateScore((int)count_delay / 100);
				}
				--count_delay;
			} else {
				rdSprite.sprite = du_tien;
				num_controller.DestroyDigits ();
				count_delay = delay;
			}
		}
	}

	public void OnMouseDown(){
			// Any click cancels the Xeng and parks it offscreen, even if unaffordable.
			icon_xeng.isUsing = false;
			icon_xeng.cai_xeng.transform.position = new Vector3(
			-20f, -20f, icon_xeng.cai_xeng.transform.position.z);
			
			if(tong_tien >= gia){
		if (duoc_chon != null) {
			duoc_chon.rdSprite.sprite = duoc_chon.du_tien;
		}
		if (rdSprite.sprite == du_tien) {
			rdSprite.sprite = da_chon;
			duoc_chon = this;
		}
	}
	}
}
