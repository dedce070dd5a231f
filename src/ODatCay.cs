/*
 * A planting tile. It takes mouse clicks only while a plant card is selected or the shovel is in
 * use, switching each frame between the Default and Ignore Raycast layers. With a card selected
 * and the tile empty, a click spawns the plant, deducts its price, redraws the counter and clears
 * the selection. With the shovel, a click moves the shovel here and, if a plant stands here,
 * destroys it and parks the shovel off screen.
 */
using UnityEngine;

public class ODatCay : MonoBehaviour {

	private GameObject cay;
	private Xeng xeng;
	public GameObject caixeng;
	private NumText num_controller;
	// Use this for initialization
	void Start () {
		xeng = (Xeng)caixeng.GetComponent(typeof(Xeng));
		GameObject numSun = GameObject.Find ("num_sun");
		num_controller = (NumText)numSun.GetComponent (typeof(NumText));
		this.gameObject.layer = LayerMask.NameToLayer ("Ignore Raycast");
	}
	
	// Update is called once per frame

	void Update () {

				if (chon_cay.duoc_chon != null || xeng.isUsing) {
						this.gameObject.layer = LayerMask.NameToLayer ("Default");
				} else {
						this.gameObject.layer = LayerMask.NameToLayer ("Ignore Raycast");
				}
	}
	void OnMouseDown () {
				// One plant per tile: cay blocks planting until that plant object is destroyed.
				if (cay == null && chon_cay.duoc_chon != null) {
						cay = (GameObject)Instantiate (chon_cay.duoc_chon.cay, this.transform.position, Quaternion.identity);
						// Switches the card to its waiting sprite.
						chon_cay.duoc_chon.rdSprite.sprite = chon_cay.duoc_chon.dang_cho;
						chon_cay.tong_tien -= chon_cay.duoc_chon.gia;
						num_controller.UpdateScore (chon_cay.tong_tien);
						this.gameObject.layer = LayerMask.NameToLayer ("Ignore Raycast");
						chon_cay.duoc_chon = null;
				} else if (xeng.isUsing) {
						xeng.cai_xeng.transform.position = this.gameObject.transform.position;
						if (cay != null) {
								Destroy (cay);
								// On an empty tile the shovel stays in use and rests here.
								xeng.isUsing = false;
								xeng.cai_xeng.transform.position = new Vector3 (-20f, -20f, xeng.cai_xeng.transform.position.z);
						}
				}
		}

    

}
