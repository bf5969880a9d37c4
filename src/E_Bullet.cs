/*
 * Enemy bullet. It flies along its local left at speed. It shows its trail only at near-normal
 * time scale and before its first hit. On hit it can disarm or ragdoll the player, bleed, leave a
 * floor hole, or survive a clash with a player bullet. Its last position is recorded in Rules when
 * it is destroyed.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class E_Bullet : MonoBehaviour {

    public Rules Rules;
    public Player Player;
    public Enemy Enemy;

    public Sprite[] Holes;

    public ObscuredFloat speed;

    public GameObject blood;

    public bool hit_something;

    public bool FirstHitIsPlayer;
    public bool HitPlayerBullet;

    // Use this for initialization
    void Start () {

        blood = GameObject.Find("BloodController");

        // Uses local left, so the bullet's rotation sets its direction of travel.
        GetComponent<Rigidbody2D>().velocity = transform.TransformDirection(Vector3.left) * speed;

    }
	
	// Update is called once per frame
	void Update () {

        // Below 0.9 time scale the trail is hidden.
        if (Time.timeScale >= 0.9f) {

            // After the first hit the trail stays off.
            if (!hit_something) {

                GetComponent<TrailRenderer>().enabled = true;

            } else {

                GetComponent<TrailRenderer>().enabled = false;

            }
            
        } else
        {
            GetComponent<TrailRenderer>().enabled = false;
        }

    }

    void OnCollisionEnter2D(Collision2D coll)
    {

        hit_something = true;

        if (coll.collider.tag == "P_Bullet") {

            // A clash with a player bullet is the only case where this bullet is not destroyed.
            HitPlayerBullet = true;

            Rules.BulletsCollideHappened = true;

            if (Rules.BulletsCollideHappened)
            {
                // Moves the bullet to layer 13 after the clash.
                gameObject.layer = 13;
            }

            Rules.Ricochet.Play();
        }

        if (!Player.Dead && coll.collider.tag == "P_Arm") {
            // Disarms only when the arm shows Sprites[0].
            if (Player.Arm.GetComponent<SpriteRenderer>().sprite == Player.Sprites[0]) {
                Rules.Pistol.Play();
                Player.LoseGun();
            }
        }

        if (!Player.Dead && coll.collider.tag == "Player") {

            Rules.Flesh.Play();

            Player.GoRagdoll();

            coll.gameObject.GetComponent<Rigidbody2D>().AddForceAtPosition(new Vector2(Random.Range(-50.0f, -5.0f), 0.0f), transform.position, ForceMode2D.Impulse);

            // Copies the scene's BloodController at the hit point so the bleeding starts there.
            GameObject bloodPrefab = Instantiate(blood, transform.position, coll.gameObject.transform.rotation) as GameObject;

            // Parented before its Blood component is enabled. Blood.Start runs later and uses this
            // parent to place the wound.
            bloodPrefab.transform.SetParent(coll.gameObject.transform);

		    bloodPrefab.GetComponent<Blood>().enabled = true;

        } 

        // A bullet that already clashed with a player bullet leaves no floor hole.
        if (coll.collider.tag == "Floor" && !HitPlayerBullet) {

            Rules.FloorHit.Play();

            GameObject floorHole = new GameObject("Floor_Hole");
            floorHole.transform.position = transform.position;
            floorHole.transform.rotation = Quaternion.identity;
            floorHole.AddComponent<SpriteRenderer>();
            floorHole.GetComponent<SpriteRenderer>().sprite = Holes[Random.Range(0, Holes.Length)];
            floorHole.GetComponent<SpriteRenderer>().sortingLayerName = "Blood";
        }

        if (!HitPlayerBullet) {
            Destroy(gameObject);
        }
    }

    void OnDestroy() {

        if (Rules != null && Camera.main != null && gameObject != null) {
            // The x value has the camera's x added to it; y is kept as is.
            Rules.enemyBulletLastPosition = new Vector2(transform.position.x + Camera.main.transform.position.x, transform.position.y);
        }

    }

}
