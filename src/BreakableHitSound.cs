/*
 * Plays a hit sound on collisions once any Breakable has broken.
 */
using UnityEngine;

public class BreakableHitSound : MonoBehaviour {

	public AudioSource sound;

	void OnCollisionEnter2D (Collision2D coll) {

		if (Breakable.broken) {
			sound.Play ();
		}

	}
}
