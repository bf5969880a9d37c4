/*
 * Handles hits between ragdoll body parts whose parents carry RagdollFight. A part with the
 * matching tag but without this script takes damage, a knockback, a red flash that LateUpdate
 * fades, and, for enemies, drops a fame token. A part that has this script blocks instead and gets
 * only a push. This part stops dealing hits once its own ragdoll's health reaches 0.
 */
using UnityEngine;
using System.Collections.Generic;

public class HitRagdoll : MonoBehaviour {

	/// <summary>
	/// Sprites tinted by hits; the list is never cleared, and destroyed entries are skipped.
	/// </summary>
	private List<GameObject>object_to_color = new List<GameObject>();
	public string tag_to_hit;
	private bool dead;
	public GameObject token;

	void LateUpdate(){
		foreach (GameObject go in object_to_color) 
		{
			if (go != null) 
			{
				if (go.GetComponent<SpriteRenderer> ().color.r > 0) 
				{
					// Green and blue drop to 0 at once, and red falls by half the frame time each
					// frame, so a full red flash fades to black in about two seconds.
					go.GetComponent<SpriteRenderer> ().color = new Color (go.GetComponent<SpriteRenderer> ().color.r - Time.deltaTime / 2, 0, 0, 1);
				}
			}
		}
		if (transform.parent.GetComponent<RagdollFight> () != null) 
		{
			if (transform.parent.GetComponent<RagdollFight> ().health <= 0 && !dead)
			{
				dead = true;
			}
		}
	}

	void OnCollisionEnter2D(Collision2D coll){
		if (!dead) 
		{
			if (coll.transform.parent != null && coll.transform.parent.GetComponent<RagdollFight> () != null && coll.transform.parent.GetComponent<RagdollFight> ().health > 0) 
			{
				if (coll.transform.tag == tag_to_hit && coll.transform.GetComponent<HitRagdoll> () == null) 
				{
					coll.transform.GetComponent<Rigidbody2D> ().AddForce (coll.transform.GetComponent<Rigidbody2D> ().velocity.normalized * 900);
					coll.transform.parent.GetComponent<RagdollFight> ().health--;
					object_to_color.Add (coll.gameObject);
					object_to_color.Add (gameObject);
					coll.transform.GetComponent<SpriteRenderer> ().color = new Color (1, 0, 0, 1);
					if (!GameObject.Find ("Punch").GetComponent<AudioSource> ().isPlaying) 
					{
						GameObject.Find ("Punch").GetComponent<AudioSource> ().Play ();
					}
					if (coll.transform.tag == "Enemy")
					{
						GameObject drop = (Instantiate (token, transform.position, transform.rotation) as GameObject);
						drop.SetActive (true);
						// x lies in -5..5 and y in 0.5..5, so the token always pops upward.
						drop.GetComponent<Rigidbody2D> ().AddForce (new Vector2 (Random.Range (-5f, 5f), Random.Range (0.5f, 5f)), ForceMode2D.Impulse);
						drop.GetComponent<Token> ().fame = 1;
						
					}
				}
				// This uses the same tag test as above, so a hit and a block differ only by
				// whether the other part has HitRagdoll.
				if (coll.transform.tag == tag_to_hit && coll.transform.GetComponent<HitRagdoll> () != null) 
				{
					if (!GameObject.Find ("Block").GetComponent<AudioSource> ().isPlaying) 
					{
						GameObject.Find ("Block").GetComponent<AudioSource> ().Play ();
					}
					coll.transform.GetComponent<Rigidbody2D> ().AddForce (coll.transform.GetComponent<Rigidbody2D> ().velocity.normalized * 1100);
				}
			}
		}
	}
}
