/*
 * Spawns a bleeding effect at a hit point. Start sizes a random blood supply and attaches a
 * flesh-wound sprite beside this object. Update then spends that supply one unit per frame by
 * launching copies of the scene's BloodDrop object, and destroys this object once it runs out. The
 * effect is active only when GameData.blood_settings is "Enabled", "Show" or empty. In the Versus
 * scene the bullet's material is reused, and a shot bulb turns drop trails off.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class Blood : MonoBehaviour
{

    private GameObject bloodDrop;
    private GameObject[] bloodDrops;

    public Sprite[] bloodSplats;
    public Sprite[] fleshWounds;

    /// <summary>
    /// Remaining units to emit; each unit becomes one drop.
    /// </summary>
    private float litres_current;
    public float litres_min;
    public float litres_max;

    /// <summary>
    /// Set by the spawner to make bigger, wider-spread drops; cleared when the supply ends.
    /// </summary>
    public bool explosive_bullet_hit;

    // Use this for initialization
    void Start()
    {

		if (GameData.blood_settings == "Enabled" || GameData.blood_settings == "Show" || GameData.blood_settings == "")
		{



	        // Update emits while the value is above zero, so 10.4 units gives 11 drops (10.4 down
	        // to 0.4, then one more).
	        litres_current = Random.Range(litres_min, litres_max);

	        // Template for every drop; it is changed in place below, so those changes reach all
	        // later drops.
	        bloodDrop = GameObject.Find ("BloodDrop");

	        // The wound is a sibling of this object under the same parent, copying the parent's
	        // transform so it lines up with the hit body part.
	        GameObject blood_parent = new GameObject ("Wound");
	        blood_parent.transform.parent = transform.parent;
	        blood_parent.transform.rotation = transform.parent.transform.rotation;
	        blood_parent.transform.position = transform.parent.transform.position;
	        blood_parent.transform.localScale = transform.parent.transform.localScale;

	        blood_parent.AddComponent<SpriteRenderer> ();
	        int flesh_wound_number = UnityEngine.Random.Range(0, fleshWounds.Length);
	        blood_parent.GetComponent<SpriteRenderer> ().sprite = fleshWounds [flesh_wound_number];
	        blood_parent.GetComponent<SpriteRenderer> ().sortingLayerName = blood_parent.transform.parent.GetComponent<SpriteRenderer> ().sortingLayerName;
	        // Drawn one order above the parent's sprite so the wound shows on top of it.
	        blood_parent.GetComponent<SpriteRenderer> ().sortingOrder = blood_parent.transform.parent.GetComponent<SpriteRenderer> ().sortingOrder + 1;

	        if (SceneManager.GetActiveScene().name == "Versus") {
				blood_parent.GetComponent<SpriteRenderer>().material = GameObject.Find("P_Bullet").GetComponent<SpriteRenderer>().material;

				if (GameObject.Find ("VersusController").GetComponent<Versus> ().bulbshot) {
					// Turns the trail off on the shared template, so every later drop from any
					// Blood has no trail.
					bloodDrop.GetComponent<TrailRenderer>().enabled = false;
				}

			}

		}

    }

    /// <summary>
    /// Yields once at end of frame and then ends; it does not delay Update, so drops still come one
    /// per frame.
    /// </summary>
    IEnumerator Wait()
    {
        yield return new WaitForEndOfFrame();
    }

    // Update is called once per frame
    void Update()
    {
    
	    if (GameData.blood_settings == "Enabled" || GameData.blood_settings == "Show" || GameData.blood_settings == "") {

        
	        if (litres_current > 0) {
	            litres_current -= 1;

	            GameObject drop = Instantiate (bloodDrop, transform.position, transform.rotation) as GameObject;

	            drop.GetComponent<SpriteRenderer> ().sortingLayerName = "Blood";

	            drop.GetComponent<Rigidbody2D> ().isKinematic = false;

	            if (explosive_bullet_hit == false) {
	                // Normal hit: a light, mostly upward spray.
	                drop.GetComponent<Rigidbody2D> ().AddForce (new Vector2 (Random.Range (-3.0f, 3.0f), Random.Range (-1.0f, 4.0f)), ForceMode2D.Impulse);
	            } else {
	                // Explosive hit: double-size drops with wider trails, thrown harder in all
	                // directions.
	                drop.transform.localScale = new Vector3 (2.0f, 2.0f, 2.0f);
	                drop.GetComponent<TrailRenderer> ().startWidth = 0.2f;
	                drop.GetComponent<Rigidbody2D> ().AddForce (new Vector2 (Random.Range (-8.0f, 8.0f), Random.Range (-8.0f, 8.0f)), ForceMode2D.Impulse);
	            }

				StartCoroutine (Wait ());

			}
			else

			{
				// Reset so this component ends in its default state before the object goes.
				explosive_bullet_hit = false;

				Destroy (this.gameObject);
			}

		}
    }

}
