/*
 * A plant on the board. While a zombie is in its trigger range, it fires a projectile prefab each
 * time a frame counter runs out. An exploding variant arms itself after a countdown and then
 * destroys any zombie it touches, and a flowering variant spawns a sun object on a repeating
 * countdown. Every counter ticks once per Update, so rates depend on frame rate. Zombies hurt it
 * only while their target is this object, and each projectile keeps a link back here so a kill can
 * call dungBan.
 */
using UnityEngine;
using System;

public class Cay : MonoBehaviour {

	public int health;
	public int damage;
	private bool attack;
	public GameObject dan;

	/// <summary>
	/// Frames between shots; at 60 frames per second, 400 frames is about 6.7 seconds.
	/// </summary>
	private int time_shoot = 400;
	private int count_shoot;
	public GameObject target;

	public GameObject nangluong;
	/// <summary>
	/// Frames an exploding plant waits before setting the "no" animator flag. It counts down only
	/// while that flag is false.
	/// </summary>
	private int count_time_no = 200;
	private int time_ra_hoa = 1000;
	private int count_time_ra_hoa;
	public bool isBoom;
	public bool isHoa;
	private Animator anim;

	private CameraController cameraController;

	// Use this for initialization
	void Start () {
		cameraController = (CameraController)Camera.main.GetComponent(typeof(CameraController));
		anim = GetComponent<Animator> ();
		if (dan != null) {
			count_shoot = time_shoot;
		}
		if (isHoa) {
			count_time_ra_hoa = time_ra_hoa;
		}
		// Moves the plant to a layer that physics raycasts skip.
		this.gameObject.layer = LayerMask.NameToLayer ("Ignore Raycast");
	}
	
	// Update is called once per frame
	void Update () {
		if (dan != null && attack) {
			count_shoot--;
			// Fires once the counter has run out and a target is held. Ban is the only place count_shoot
			// is reset.
			if (count_shoot <= 0 && target != null) {
				Ban ();
			}
		}

		if (isBoom && !anim.GetBool("no")) {
			count_time_no--;
			// Checked for exact zero: starting at 200, the flag is set on the 200th frame, and the
			// guard above stops further counting.
			if(count_time_no == 0) {
				anim.SetBool("no", true);
			}
		}
		if (isHoa) {
			count_time_ra_hoa--;
			// The counter resets to 1000, so one sun appears every 1000 frames.
			if(count_time_ra_hoa == 0) {
				count_time_ra_hoa = time_ra_hoa;
				Instantiate(nangluong, this.transform.position, Quaternion.identity);
			}
		}
	}

	public void Ban () {
		count_shoot = time_shoot;
		// The projectile spawns half a unit right of and above the plant. It carries this plant, so a
		// killing hit can call dungBan on it.
		GameObject copy = (GameObject) Instantiate (dan, new Vector3(this.transform.position.x + 0.5f, this.transform.position.y + 0.5f, this.transform.position.z), Quaternion.identity);
		Dan bullet = (Dan)copy.GetComponent(typeof(Dan));
		bullet.cay = this.gameObject;
	}


	void OnCollisionStay2D (Collision2D other) {
		if (other.gameObject.tag.Equals ("Zombie")) {
			
			Zombie zombie = (Zombie)other.gameObject.GetComponent(typeof(Zombie));
			// Loses one health per physics step of contact, and only from a zombie targeting this
			// plant. Destruction needs health below zero, so health 5 is destroyed on the sixth
			// step.
			if(zombie.target == this.gameObject) {
				health--;
				if(health < 0) {
					Destroy(this.gameObject);
				}
			}

			if(isBoom && anim.GetBool("no")) {
				Destroy (other.gameObject);
				// Removal after Destroy still finds the object because Destroy takes effect at the
				// end of the frame. An emptied list advances the round.
				cameraController.listZombieLives.Remove(other.gameObject);
				if (cameraController.listZombieLives.Count == 0) {
					cameraController.nextRound();
				}		
			}
		}
	}
	void OnTriggerEnter2D (Collider2D other) {
		if (other.gameObject.tag.Equals ("Zombie")) {
			attack = true;
			// The first contact fires at once instead of waiting for the countdown, but only while
			// no target is held.
			if(dan != null && target == null) {
				Ban();
			}

			if(isBoom && anim.GetBool("no")) {
				Destroy (other.gameObject);
				cameraController.listZombieLives.Remove(other.gameObject);
				if (cameraController.listZombieLives.Count == 0) {
					cameraController.nextRound();
				}		
			}
		}
	}
	void OnTriggerStay2D (Collider2D other) {
		if (other.gameObject.tag.Equals ("Zombie")) {
			// Keeps the first zombie seen. The reference compares equal to null once that object
			// is destroyed, and then the next zombie is taken.
			if (target == null) {
				target = other.gameObject;
			}
			Zombie zombie = (Zombie)other.gameObject.GetComponent(typeof(Zombie));
			if(zombie.health > 0) {
				attack = true;
			}

		}
	}
	void OnTriggerExit2D (Collider2D other) {

	}

	/// <summary>
	/// Called on a projectile's kill. The next OnTriggerStay2D with a living zombie sets attack
	/// again.
	/// </summary>
	public void dungBan () {
		attack = false;
	}

	public void autoDestroy () {
		Destroy (this.gameObject);
	}

	void OnMouseDown() {
		print ("cay");
	}
}
