using UnityEngine;

public class Xeng : MonoBehaviour
{	
	public bool isUsing;
	public GameObject cai_xeng;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnMouseDown(){
		// Entering shovel mode moves the shovel to the origin and cancels any plant selection,
		// returning that card to du_tien.
		isUsing = true;
		cai_xeng.transform.position = Vector3.zero;
		if (chon_cay.duoc_chon != null) {                
			chon_cay.duoc_chon.rdSprite.sprite = chon_cay.duoc_chon.du_tien;
			chon_cay.duoc_chon = null;
		}
	}
	
}
