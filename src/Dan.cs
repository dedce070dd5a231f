using UnityEngine;

public class Dan : MonoBehaviour {

	public GameObject cay;
	public int dame;
	public bool isSlow;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		// Horizontal speed is reset to 3 units/s every frame, and vertical velocity is kept.
		this.GetComponent<Rigidbody2D> ().velocity = new Vector2 (3, this.GetComponent<Rigidbody2D> ().velocity.y);
		// The projectile is removed once it passes x = 8.
		if (this.gameObject.GetComponent<Rigidbody2D> ().position.x > 8f) {
			Destroy(this.gameObject);
		}
	}


}
