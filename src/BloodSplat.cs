/*
 * Handles a single blood drop. When it hits the floor, it leaves a random splat sprite under
 * "Objects" on the Blood layer and plays the splat sound. The drop is destroyed on any collision.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class BloodSplat : MonoBehaviour {

    private Blood blood;
    // Use this for initialization
    void Start () {

        // Only used to borrow the shared bloodSplats sprite list from the scene's BloodController.
        blood = GameObject.Find("BloodController").GetComponent<Blood>();

		GetComponent<TrailRenderer> ().sortingLayerName = "Blood";

	}
	
	void OnCollisionEnter2D (Collision2D coll) {

        if (coll.gameObject.tag == "Floor") {

            GameObject bloodSplat = new GameObject("BloodSplat");
            bloodSplat.transform.SetParent(GameObject.Find("Objects").transform);
            bloodSplat.transform.position = transform.position;
            bloodSplat.AddComponent<SpriteRenderer>();
            bloodSplat.GetComponent<SpriteRenderer>().sprite = blood.bloodSplats[Random.Range(0, blood.bloodSplats.Length)];
            bloodSplat.GetComponent<SpriteRenderer>().sortingLayerName = "Blood";

			if (SceneManager.GetActiveScene().name == "Versus") {
				// In Versus the bullet's material is reused, matching the wounds Blood creates.
				bloodSplat.GetComponent<SpriteRenderer> ().material = GameObject.Find ("P_Bullet").GetComponent<SpriteRenderer> ().material;
			}

			GameObject.Find ("Splat").GetComponent<AudioSource> ().Play ();
			
        }

        // Runs for every collision, floor or not, so a drop never bounces.
        Destroy(gameObject);

    }
}
