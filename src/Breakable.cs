/*
 * Scenery prop that is hidden in the office level and placed at random otherwise. Any hit by a
 * player, enemy, bullet or pistol knocks its rigid parts loose with random force and spin. It then
 * awards fame, plays its sound and sets a static flag that BreakableHitSound reads.
 */
using UnityEngine;
using System;

public class Breakable : MonoBehaviour {

	private Rules rules;
	public Transform[] parts;

	/// <summary>
	/// Static, so one broken prop sets it for every Breakable and every BreakableHitSound.
	/// </summary>
	public static bool broken;

	void Awake() {

		// Hidden in both Awake and Start whenever an object named "office" exists.
		if (GameObject.Find ("office")) {
			gameObject.SetActive (false);
		}

	}

	void Start () {

		if (GameObject.Find ("office")) {
			gameObject.SetActive (false);
		}
		
		// The integer range excludes 3, so place is 0, 1 or 2, picking one of three horizontal
		// bands. Only x moves; y is kept.
		int place = UnityEngine.Random.Range (0, 3);

		if (place == 0) {
			transform.position = new Vector2(UnityEngine.Random.Range(-23.0f, -37.0f), transform.position.y);
		}

		if (place == 1) {
			transform.position = new Vector2(UnityEngine.Random.Range(-6.5f, -3.0f), transform.position.y);
		}

		if (place == 2) {
			transform.position = new Vector2(UnityEngine.Random.Range(15.0f, 29.0f), transform.position.y);
		}

		rules = GameObject.Find ("Rules").GetComponent<Rules> ();
		// Includes this object's own Transform along with all its children.
		parts = GetComponentsInChildren<Transform> ();

	}

	public void Break() {

		Transform t = null;

		// Only parts with a Rigidbody2D are freed; the other transforms are skipped.
		foreach (Transform part in parts) {

			if (part.GetComponent<Rigidbody2D> () != null) {

				part.GetComponent<Rigidbody2D> ().isKinematic = false;
				part.GetComponent<Rigidbody2D> ().AddForce (new Vector2 (UnityEngine.Random.Range (-20.0f, 20.0f), UnityEngine.Random.Range (-20.0f, 20.0f)), ForceMode2D.Impulse);
				part.GetComponent<Rigidbody2D> ().AddTorque (UnityEngine.Random.Range (-50.0f, 50.0f));

				t = part;

			}
		}

		// The fame popup appears at the last freed part.
		rules.FameGainLoss (t.position, 25, true);

		GetComponent<AudioSource> ().Play ();
		// Turning off the collider stops further hits from calling Break again through it.
		GetComponent<PolygonCollider2D> ().enabled = false;
		broken = true;
	
	}

	void OnCollisionEnter2D (Collision2D coll) {

		if (coll.transform.tag == "Player" || coll.transform.tag == "Enemy" || coll.transform.tag == "P_Bullet" || coll.transform.tag == "E_Bullet" 
			|| coll.transform.tag == "P_Pistol" || coll.transform.tag == "E_Pistol") {

			Break ();

		}

	}

}
