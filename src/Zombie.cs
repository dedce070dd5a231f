using UnityEngine;

public class Zombie : MonoBehaviour {

	public int health;
	public GameObject target;

	private CameraController cameraController;

	// Use this for initialization
	void Start () {
		cameraController = (CameraController)Camera.main.GetComponent(typeof(CameraController));
		this.gameObject.layer = LayerMask.NameToLayer ("layerZombie");
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Locks onto the first Cay it touches. A Cay only loses health to the zombie targeting it.
	/// </summary>
	void OnCollisionEnter2D(Collision2D other) {
		if (other.gameObject.tag.Equals ("Cay") && target == null) {
			target = other.gameObject;
		}

	}

	void OnTriggerEnter2D (Collider2D other) {
		if (other.gameObject.tag.Equals ("Dan")) {
			// Destroy is deferred to the end of the frame, so the projectile's Dan fields can
			// still be read below.
			Destroy(other.gameObject);

			Dan tmp = (Dan)other.gameObject.GetComponent(typeof(Dan));
			health -= tmp.dame;
			if(tmp.isSlow) {
				FollowPath tmp1 = (FollowPath)this.gameObject.GetComponent(typeof(FollowPath));
				// A slowing hit sets path speed to 0.1 for the rest of the zombie's life.
				tmp1.Speed = 0.1f;
			}
			// Only the hit that takes health to zero or below kills, so a second projectile in the same
			// frame finds it spent. The zombie leaves the live list before the count check, so the last
			// kill advances the round. The shooter then stops attacking.
			if(health <= 0 && health + tmp.dame > 0) {
				cameraController.listZombieLives.Remove(this.gameObject);
				if (cameraController.listZombieLives.Count == 0) {
					cameraController.nextRound();
				}
				Destroy(this.gameObject);
				if(tmp.cay != null) {
					Cay tmp1 = (Cay)tmp.cay.GetComponent(typeof(Cay));
					tmp1.dungBan();
				}
			}
		}

		// Reaching the end costs a heart and counts as leaving the wave.
		if (other.gameObject.tag.Equals ("end")) {
			cameraController.subHeart();
			cameraController.listZombieLives.Remove(this.gameObject);
			if (cameraController.listZombieLives.Count == 0) {
				cameraController.nextRound();
			}
			Destroy(this.gameObject);
				
		}

	}
}
