/*
 * Every 1000 frames it moves the spawner to a random x between -4 and 7 and spawns a sun there.
 * The sun is set to drift toward vitriroi at this speed. Start overwrites any start and end values
 * set in the Inspector.
 */
using UnityEngine;

public class NangLuongTuNhien : MonoBehaviour {

	public GameObject nangluong;
	public GameObject nangluongmoi;
	public GameObject vitriroi;
	public float speed;
	public float start_point;
	public float end_point;

	private int count_time_ra_hoa = 1000;

	// Use this for initialization
	void Start () {
		start_point = -4;
		end_point = 7;
	}
	
	// Update is called once per frame
	void Update () {
		count_time_ra_hoa--;
		if(count_time_ra_hoa == 0) {
			count_time_ra_hoa = 1000;

			float x = Random.Range(start_point, end_point);
			this.transform.position = new Vector3(x, this.transform.position.y, this.transform.position.z);
			nangluongmoi = (GameObject)Instantiate(nangluong, this.transform.position, Quaternion.identity);
			NangLuong sun = (NangLuong)nangluongmoi.GetComponent(typeof(NangLuong));
			sun.vitriroi= vitriroi;
			sun.speed = speed;
			sun.isTuNhien = true;
		}
	}
}
