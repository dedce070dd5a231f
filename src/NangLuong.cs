/*
 * A sun pickup. A naturally spawned one drifts toward vitriroi. A click instead builds a two-point
 * path from itself to the object named supersun and hands it to FollowPath. Touching a
 * SuperSun-tagged trigger adds 25 to the shared total and redraws the counter, and a destroySun
 * trigger removes it.
 */
using UnityEngine;

public class NangLuong : MonoBehaviour {
	public PathDefinition path;
	public bool isTuNhien;
	public float speed;
	public GameObject vitriroi;

	// Use this for initialization
	void Start () {
		GameObject superSun = GameObject.Find ("supersun");
		path.Points = new Transform[2];
		// Point 0 is this transform itself, so it moves along with the object.
		path.Points [0] = this.gameObject.transform;
		path.Points [1] = superSun.transform;
		// Speed 1 unless the spawner set one.
		if (isTuNhien && speed == 0) {
			speed = 1;
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (isTuNhien) {
						float step = speed * Time.deltaTime;
						this.transform.position = Vector3.MoveTowards (this.transform.position, vitriroi.transform.position, step);
				}
	}
	int price = 25;

	void OnTriggerEnter2D (Collider2D other) {
		if (other.gameObject.tag.Equals ("SuperSun")) {
			chon_cay.tong_tien += price;
			GameObject numSun = GameObject.Find("num_sun");
			NumText numText = (NumText)numSun.GetComponent(typeof(NumText));
			numText.UpdateScore(chon_cay.tong_tien);
			Destroy(this.gameObject);
		}

		if (other.gameObject.tag.Equals ("destroySun")) {
			Destroy(this.gameObject);
		}
	}

	void OnMouseDown() {
		this.GetComponent<AudioSource> ().Play ();

		// Clearing isTuNhien stops the drift so that it does not compete with FollowPath.
		isTuNhien = false;
		FollowPath followPath = (FollowPath)this.gameObject.GetComponent (typeof(FollowPath));
		followPath.Path = this.path;
		followPath.Start ();
	}
}
