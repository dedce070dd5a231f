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

			Dan bullet = (Dan)other.gameObject.GetComponent(typeof(Dan));
			health -= bullet.dame;
			if(bullet.isSlow) {
				FollowPath followPath = (FollowPath)this.gameObject.GetComponent(typeof(FollowPath));
				// A slowing hit sets path speed to 0.1 for the rest of the zombie's life.
				followPath.Speed = 0.1f;
			}
			// Only the hit that takes health to zero or below kills, so a second projectile in the same
			// frame finds it spent. The zombie leaves the live list before the count check, so the last
			// kill advances the round. The shooter then stops attacking.
			if(health <= 0 && health + bullet.dame > 0) {
				cameraController.listZombieLives.Remove(this.gameObject);
				if (cameraController.listZombieLives.Count == 0) {
					cameraController.nextRound();
				}
				Destroy(this.gameObject);
				if(bullet.cay != null) {
					Cay shooter = (Cay)bullet.cay.GetComponent(typeof(Cay));
					shooter.dungBan();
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
