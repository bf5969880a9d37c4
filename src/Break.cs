/*
 * Bottle target with a random tint. Its combo count is shared through the static
 * Rules.bottle_combo. Shooting it pays fame that grows with the combo, and letting one hit the
 * floor resets the combo. A bottle that hits the player disarms and ragdolls them. Any collision
 * except with a shard bursts it into five tinted shards.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class Break : MonoBehaviour {

    public Rules rules;
    public Player player;
    public GameObject shards;

    public AudioSource glassbreak;

	private Color bottle_color;

	private ObscuredInt bottle_combo;

	void Start () {

		// Alpha stays between 0.8 and 1, so bottles are never very see-through; shards reuse this
		// colour.
		bottle_color = new Color(Random.Range(0.0f, 1.0f), Random.Range(0.0f, 1.0f), Random.Range(0.0f, 1.0f), Random.Range(0.8f, 1.0f));

		gameObject.GetComponent<SpriteRenderer>().color = bottle_color;
	
	}
	
	void OnCollisionEnter2D (Collision2D coll) {

        glassbreak.Play();

        if (coll.transform.tag == "P_Bullet") {

            glassbreak.Play();
            rules.smashedBottle = true;

            // Awards the combo count times, each worth 50 times the combo. At combo 3 that is
            // three awards of 150, or 450 in total, and then the combo becomes 4.
            for (int i = 0; i < Rules.bottle_combo; i++)
            {
                rules.FameGainLoss(transform.position, 50 * Rules.bottle_combo, true);
            }

			Rules.bottle_combo += 1;


			// Destroy is deferred to the end of the frame, so the shard burst and bullet removal
			// below still run.
			Destroy(gameObject);
		}

        if (coll.transform.tag == "Floor") {

            // A missed bottle breaks the streak back to 1, not 0, so the next shot bottle pays one
            // award of 50.
            Rules.bottle_combo = 1;

            Destroy(gameObject);
        }

        if (coll.transform.tag == "Player" || coll.transform.tag == "P_Arm") {

            rules.bottleKill = true;
            player.LoseGun();

            player.Dead = true;
            player.GoRagdoll();
            // Pushes the hit body to the left with a random strength from 5 to 50.
            coll.gameObject.GetComponent<Rigidbody2D>().AddForceAtPosition(
                new Vector2(Random.Range(-50.0f, -5.0f), 0.0f), transform.position, ForceMode2D.Impulse);

            Destroy(gameObject);
        }

        // Shards do not burst the bottle again, so one bottle never sets off a chain of shards.
        if (coll.transform.tag != "Shard") {

            int i = 0;

            while (i < 5) {

                // The x offset is picked between two random bounds, so it always stays within -2
                // to 2; shards start one unit above the bottle.
                GameObject shard = Instantiate(shards, transform.position + new Vector3(Random.Range(Random.Range(-2.0f, 2.0f), Random.Range(-2.0f, 2.0f)), 1), transform.rotation) as GameObject;

				shard.GetComponent<Rigidbody2D>().isKinematic = false;

				shard.GetComponent<Rigidbody2D>().AddForceAtPosition(new Vector2(Random.Range(-5.0f, 5.0f), Random.Range(-5.0f, 5.0f)), transform.position, ForceMode2D.Impulse);

				shard.GetComponent<SpriteRenderer>().color = bottle_color;

                i += 1;
            }

			if (coll.collider != null) {
				Destroy (gameObject);
			}

		}

        if (coll.collider.gameObject != null) {
            if (coll.collider.tag == "P_Bullet") {
                // A bullet that hit the bottle is removed, so it does not fly on.
                Destroy(coll.collider.gameObject);
            }
        }

    }

}
