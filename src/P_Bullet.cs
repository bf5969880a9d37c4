using UnityEngine;
using UnityEngine.SceneManagement;
using CodeStage.AntiCheat.ObscuredTypes;

public class P_Bullet : MonoBehaviour {

    public Rules Rules;
    public Player Player;
    public Enemy Enemy;

    public Sprite[] Holes;

    public ObscuredFloat speed;

    public GameObject blood;

    public bool hit_something;

    // The ammo this round was fired with; the equipped type may fall back to default in flight.
    string ammo;
    Vector2 flight;
    Versus versus;

    // Use this for initialization
    void Start () {

        blood = GameObject.Find("BloodController");

        // In the "Versus" scene both players fire this bullet; Versus sets its velocity, and there
        // is no Rules and no ammo.
        if (SceneManager.GetActiveScene().name == "Versus") {

            versus = GameObject.Find("VersusController").GetComponent<Versus>();

        } else {

            Rules.bullet = true;

            ammo = GameData.equipped_ammo;

            if (ammo == "ExplosiveAmmo") {
                GameData.razor_ammo -= 1;
            }
            if (ammo == "AbsorbingAmmo") {
                GameData.absorbing_ammo -= 1;
            }
            if (ammo == "InstantAmmo") {
                GameData.instant_ammo -= 1;
                // Ten times faster, so it reaches its target at once.
                speed = speed * 10;
            }
            if (ammo == "AntigravAmmo") {
                GameData.antigravity_ammo -= 1;
            }

            Rules.CountAmmo();

            // The trail worn from the shop is the child of that name; "Default" has none and keeps the plain trail.
            Transform trail = transform.Find(GameData.equipped_trail);
            if (trail != null) {
                trail.gameObject.SetActive(true);
            }

            GetComponent<Rigidbody2D>().velocity = transform.TransformDirection(Vector3.right) * (speed * GameData.bullet_speed_augment);
        }

        flight = GetComponent<Rigidbody2D>().velocity;

    }
	
	// Update is called once per frame
	void Update () {

        // Trails show only near normal speed; in slow motion, and in "Versus" once the bulb is shot,
        // they are hidden.
        if (Time.timeScale >= 0.9f && !(versus != null && versus.bulbshot)) {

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

        if (versus != null) {

            // A pistol hit disarms without killing; player 1's parts are tagged "Player", player
            // 2's "Enemy".
            if (coll.gameObject == versus.p1_pistol) {
                versus.p1_GunLost = true;
                LoseGun(versus.p1_pistol, versus.p1_armed, versus.p1_arm, versus.p1_gun, versus.p1_Muzzle, "P_Pistol");
            } else if (coll.gameObject == versus.p2_pistol) {
                versus.p2_GunLost = true;
                LoseGun(versus.p2_pistol, versus.p2_armed, versus.p2_arm, versus.p2_gun, versus.p2_Muzzle, "E_Pistol");
            } else if (coll.collider.tag == "Player") {
                versus.p1_Ragdoll();
                Bleed(coll);
            } else if (coll.collider.tag == "Enemy") {
                versus.p2_Ragdoll();
                Bleed(coll);
            }

            if (coll.collider.tag == "P_Bullet" || coll.collider.tag == "E_Bullet") {
                versus.bulletsMet = true;
            }

        } else {

            Rules.bulletLastPosition = transform.position;

            if (coll.collider.tag == "Enemy") {

                Rules.Flesh.Play();

                Enemy.GoRagdoll();

                Bleed(coll);

                // A razor round cuts the hit part off at its joint.
                if (ammo == "ExplosiveAmmo") {
                    if (coll.gameObject.GetComponent<HingeJoint2D>() != null) {
                        coll.gameObject.GetComponent<HingeJoint2D>().enabled = false;
                    }
                    if (coll.gameObject.name.Contains("Head")) {
                        Rules.blewHead = true;
                    }
                    if (coll.gameObject.name.Contains("Arm")) {
                        Rules.blewHand = true;
                    }
                    if (coll.gameObject.name.Contains("Leg")) {
                        Rules.blewLeg = true;
                    }
                }

                if (ammo == "InstantAmmo") {
                    Rules.instantKill = true;
                }

                if (ammo == "AntigravAmmo") {
                    Rules.antigravKill = true;
                    foreach (Rigidbody2D part in Enemy.Ragdoll) {
                        part.AddForce(new Vector2(0.0f, Random.Range(10.0f, 20.0f)), ForceMode2D.Impulse);
                    }
                }
            }

            if (coll.collider.tag == "E_Arm") {

                Rules.Pistol.Play();

                Rules.enemyPistol = true;

                if (Enemy.Dead) {
                    Rules.enemyLostGunAfterDeath = true;
                }

                Enemy.LoseGun();
            }

            if (coll.collider.tag == "Floor") {

                Rules.floor = true;

                Rules.FloorHit.Play();

                GameObject floorHole = new GameObject("Floor_Hole");
                floorHole.transform.position = transform.position;
                floorHole.transform.rotation = Quaternion.identity;
                floorHole.AddComponent<SpriteRenderer>();
                floorHole.GetComponent<SpriteRenderer>().sprite = Holes[Random.Range(0, Holes.Length)];
                floorHole.GetComponent<SpriteRenderer>().sortingLayerName = "Blood";
            }

            if (coll.gameObject.GetComponent<Breakable>() != null) {
                Player.windowShot = true;
            }

            // Bottles shot are counted across runs; the hundredth and every later one sets the flag.
            if (coll.collider.tag == "Bottle") {
                ObscuredPrefs.SetInt("BottlesShot", ObscuredPrefs.GetInt("BottlesShot") + 1);
                if (ObscuredPrefs.GetInt("BottlesShot") >= 100) {
                    Rules.hitHundredBottles = true;
                }
            }
        }

        // An absorbing round eats an enemy bullet and flies on; any other round meets it and stops.
        if (coll.collider.tag == "E_Bullet" && ammo == "AbsorbingAmmo") {
            Destroy(coll.gameObject);
            Rules.absorbed = true;
            GetComponent<Rigidbody2D>().velocity = flight;
        } else {
            Destroy(gameObject);
        }
    }

    /// <summary>
    /// Pushes the hit part along the bullet's flight and starts a wound on it, as E_Bullet does.
    /// </summary>
    void Bleed(Collision2D coll) {

        coll.gameObject.GetComponent<Rigidbody2D>().AddForceAtPosition(flight.normalized * Random.Range(5.0f, 50.0f), transform.position, ForceMode2D.Impulse);

        GameObject bloodPrefab = Instantiate(blood, transform.position, coll.gameObject.transform.rotation) as GameObject;

        bloodPrefab.transform.SetParent(coll.gameObject.transform);

        bloodPrefab.GetComponent<Blood>().explosive_bullet_hit = ammo == "ExplosiveAmmo";

        bloodPrefab.GetComponent<Blood>().enabled = true;
    }

    /// <summary>
    /// Disarms a "Versus" player as Player.LoseGun does: the pistol shows the empty arm, and a
    /// copy showing the gun alone, with its muzzle hidden, falls free.
    /// </summary>
    void LoseGun(GameObject pistol, Sprite armed, Sprite arm, Sprite gun, GameObject muzzle, string pistolTag) {

        if (pistol.GetComponent<SpriteRenderer>().sprite == armed) {

            pistol.GetComponent<SpriteRenderer>().sprite = arm;

            GameObject GunLose = Instantiate(pistol, pistol.transform.position, pistol.transform.rotation) as GameObject;
            GunLose.transform.tag = pistolTag;
            GunLose.GetComponent<SpriteRenderer>().sprite = gun;
            GunLose.GetComponent<HingeJoint2D>().enabled = false;
            GunLose.GetComponent<Rigidbody2D>().isKinematic = false;
            foreach (Transform child in GunLose.GetComponentsInChildren<Transform>()) {
                if (child.name == muzzle.name) {
                    child.gameObject.SetActive(false);
                }
            }
            GunLose.GetComponent<Rigidbody2D>().AddForce(new Vector2(Random.Range(-4f, 4f), Random.Range(0f, 6f)), ForceMode2D.Impulse);
            GunLose.GetComponent<Rigidbody2D>().AddTorque(Random.Range(-5f, 5f), ForceMode2D.Impulse);
        }
    }

}
