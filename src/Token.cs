/*
 * Collects a fame token on trigger contact: the floor, or the player outside the Ragdoll scene,
 * adds its fame value, while a player bullet adds a fixed 25; both paths play effects and destroy
 * the token.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Token : MonoBehaviour {
	public int fame;
	void OnTriggerEnter2D(Collider2D coll){
		// && binds tighter than ||, so the Ragdoll test only limits player contact; the floor
		// counts in every scene.
		if (coll.tag == "Floor" || coll.tag == "Player" && SceneManager.GetActiveScene().name != "Ragdoll") {

			if (GameObject.Find ("Fame")) {
				var fame_animator = GameObject.Find ("Fame");
				fame_animator.GetComponent<Animator> ().Play ("GotFame");
			}
			GameObject.Find ("Coin").GetComponent<AudioSource> ().Play ();
			Instantiate (Resources.Load ("token_particles"), transform.position, transform.rotation);
			GameData.fame_tokens = GameData.fame_tokens + fame;
			Destroy (gameObject);
		}
		if (coll.tag == "P_Bullet") {
			GameData.fame_tokens = GameData.fame_tokens + 25;
			if (GameObject.Find ("Fame")) {
				var fame_animator = GameObject.Find ("Fame");
				fame_animator.GetComponent<Animator> ().Play ("GotFame");
			}
			GameObject.Find ("Coin").GetComponent<AudioSource> ().Play ();
			Instantiate (Resources.Load ("token_particles"), transform.position, transform.rotation);
			Destroy (gameObject);
		}
	}
}
