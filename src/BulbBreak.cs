/*
 * Light bulb in the Versus scene. On any collision it bursts into five copies of the scene's
 * BulbShard, plays the break sound and destroys itself. Its destruction sets versus.bulbshot,
 * which Blood reads to turn off drop trails.
 */
using UnityEngine;

public class BulbBreak : MonoBehaviour {

	public Versus versus;

	void OnCollisionEnter2D () {

		for (int i = 0; i < 5; i++) {

			// Shards start within 5 units sideways and one unit above the bulb.
			GameObject shard = Instantiate(GameObject.Find("BulbShard"), transform.position + new Vector3(UnityEngine.Random.Range(UnityEngine.Random.Range(-5.0f, 5.0f), UnityEngine.Random.Range(-5.0f, 5.0f)), 1), transform.rotation) as GameObject;

			shard.transform.SetParent (GameObject.Find ("Objects").transform);

			shard.GetComponent<Rigidbody2D>().isKinematic = false;

			shard.GetComponent<Rigidbody2D>().AddForceAtPosition(new Vector2(UnityEngine.Random.Range(-10.0f, 10.0f), UnityEngine.Random.Range(-10.0f, 10.0f)), transform.position, ForceMode2D.Impulse);

			// Played once for each of the five shards.
			GameObject.Find ("Break").GetComponent<AudioSource> ().Play ();

		}

		Destroy (gameObject);

	}

	void OnDestroy () {

		// Set in OnDestroy, so it is set however the bulb is removed.
		versus.bulbshot = true;

	}

}
