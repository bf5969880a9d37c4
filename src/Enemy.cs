/*
 * Runs a computer-controlled duel opponent. Each frame it finds its parts by scene name and counts
 * down a random first pause. It then picks a height between the player's top and bottom marker
 * heads and swings its shoulder toward it. When the shoulder is close enough and a second pause
 * runs out, it fires once or misfires, or does nothing if it is innocent or has lost its gun. Both
 * dice are rolled in Start. GoRagdoll sets Dead, and the next Update settles score and fame once,
 * guarded by Calculated.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class Enemy : MonoBehaviour {

	public Rules Rules;
	public Player Player;
	public GameObject FallOffPart;
	public GameObject Body;
	public GameObject Shoulder;
	public GameObject Arm;
	public GameObject BulletSpawner;
	public GameObject Chamber;
	public GameObject Muzzle;
	public GameObject Bullet;
	public GameObject Shell;
	public bool DecisionMade;
	public bool ShotMade;
	public bool Misfired;
	public bool Innocent;
	public bool GunLost;
	public bool Dead;
	public bool GotRagdollParts;
	public bool Calculated;
	public bool CalculatedGunLost;
	public bool EnemyFound;
	public CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat PlayerTop;
	public CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat PlayerBottom;
	public CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat AimingSpeed;
	public CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat WhereToShootY;
	public CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat FirstPauseFrom;
	public CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat FirstPauseTo;
	public CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat FirstPause;
	public CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat SecondPause;
	public CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat ChooseIfInnocent;
	public CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat ChooseIfMisfire;
	Vector3 WhereToShoot;
	Quaternion WhereToRotate;
	public Sprite[] Heads;
	/// <summary>
	/// Used in blocks of six per enemy variant, starting at 0, 6 or 12: offset 0 is the armed arm,
	/// 1 the arm after the gun is gone, 2 the dropped copy, and 3–5 the innocent choices.
	/// </summary>
	public Sprite[] Sprites;
	public Rigidbody2D[] Ragdoll;

	/// <summary>
	/// Difficulty divides the second pause and adds to aiming speed: SecondPause 1 at difficulty 2
	/// becomes 0.5, and AimingSpeed 3 becomes 5. Integer Random.Range(0, 100) yields 0–99, so with
	/// zero luck_augment the innocent roll (&lt; 10) hits 10 of 100 values.
	/// </summary>
	void Start () {
		SecondPause = SecondPause / GameData.difficulty;
		AimingSpeed = AimingSpeed + GameData.difficulty;
		FirstPause = Random.Range(FirstPauseFrom, FirstPauseTo);
		ChooseIfInnocent = Random.Range(0, 100);
		ChooseIfMisfire = Random.Range(0, 100);
	}
	
	void Update () {
		// In the Versus scene the lookup repeats every frame; elsewhere EnemyFound makes it run
		// once.
		if (SceneManager.GetActiveScene().name == "Versus" || EnemyFound == false) {
			Body = GameObject.Find ("Enemy");
			Shoulder = GameObject.Find ("E_Shoulder");
			Arm = GameObject.Find ("E_Arm3");
			BulletSpawner = GameObject.Find ("E_Spawner");
			Chamber = GameObject.Find ("E_Chamber");
			Muzzle = GameObject.Find ("E_Muzzle");
			EnemyFound = true;
		}
		// Half the renderer height moves from each marker head's centre to its edge, and the
		// PlayerTop and PlayerBottom margins widen the range beyond it.
		Vector3 PlayerTopPoint = new Vector3(GameObject.Find ("Head").transform.position.x, GameObject.Find ("Head").transform.position.y + GameObject.Find ("Head").GetComponent<Renderer> ().bounds.size.y/2 + PlayerTop, 0);
		Vector3 PlayerBottomPoint = new Vector3(GameObject.Find ("Head (6)").transform.position.x, GameObject.Find ("Head (6)").transform.position.y - GameObject.Find ("Head (6)").GetComponent<Renderer> ().bounds.size.y/2 - PlayerBottom, 0);
		FirstPause -= Time.deltaTime;
		// DecisionMade latches, so the aim height and arm sprite are chosen once, on the first
		// frame the pause reaches zero.
		if (DecisionMade == false && FirstPause <= 0) {
			WhereToShootY = Random.Range (PlayerBottomPoint.y, PlayerTopPoint.y);
			DecisionMade = true;
			if (ChooseIfInnocent < 10 + GameData.luck_augment) {
				Innocent = true;
				if (Rules.FirstEnemy == true) {
					Arm.GetComponent<SpriteRenderer> ().sprite = Sprites [Random.Range (3, 6)];
				}
				if (Rules.SecondEnemy == true) {
					Arm.GetComponent<SpriteRenderer> ().sprite = Sprites [Random.Range (9, 12)];
				}
				if (Rules.ThirdEnemy == true) {
					Arm.GetComponent<SpriteRenderer> ().sprite = Sprites [Random.Range (15, 18)];
				}
			} else {
				Innocent = false;
				if (Rules.FirstEnemy == true) {
					Arm.GetComponent<SpriteRenderer> ().sprite = Sprites [0];
				}
				if (Rules.SecondEnemy == true) {
					Arm.GetComponent<SpriteRenderer> ().sprite = Sprites [6];
				}
				if (Rules.ThirdEnemy == true) {
					Arm.GetComponent<SpriteRenderer> ().sprite = Sprites [12];
				}
			}
		}
		WhereToShoot = new Vector3 (Player.Body.transform.position.x, WhereToShootY, 0);
		if (DecisionMade == true && Dead == false) {
			// Slerp closes a fraction AimingSpeed × deltaTime of the remaining turn each frame.
			// The x and y parts are then zeroed so the shoulder only turns about z.
			WhereToRotate = Quaternion.LookRotation(WhereToShoot - Shoulder.transform.position);
			Shoulder.transform.rotation = Quaternion.Slerp (Shoulder.transform.rotation, WhereToRotate, AimingSpeed * Time.deltaTime);
			Shoulder.transform.rotation = new Quaternion (0f, 0f, Shoulder.transform.rotation.z, Shoulder.transform.rotation.w);
			if (Quaternion.Angle (Shoulder.transform.rotation, WhereToRotate) <= 90.1f) {
				SecondPause -= Time.deltaTime;
				// ShotMade is set on the first eligible frame whatever the outcome, so there is at
				// most one shot.
				if (SecondPause <= 0 && ShotMade == false) {
					if (Innocent == false) {
						if (GunLost == false) {
							// With zero luck_augment, rolls 0–89 fire and 90–99 misfire. Each luck
							// point moves one value from firing to misfiring and one from armed to
							// innocent.
							if (ChooseIfMisfire < 90 - GameData.luck_augment) {
								// The shell gets a random upward impulse and spin from the
								// chamber. The bullet takes the shoulder's rotation and has its
								// E_Bullet component switched on.
								var shell = Instantiate (Shell, Chamber.transform.position, Shoulder.transform.rotation) as GameObject;
								shell.GetComponent<Rigidbody2D> ().isKinematic = false;
								shell.GetComponent<Rigidbody2D> ().AddForce (new Vector3 (Random.Range (-1f, 1f), Random.Range (3f, 6f), 0), ForceMode2D.Impulse);
								shell.GetComponent<Rigidbody2D> ().AddTorque (Random.Range (-0.6f, 0.6f), ForceMode2D.Impulse);
								var bul = Instantiate (Bullet, BulletSpawner.transform.position, Shoulder.transform.rotation) as GameObject;
								bul.GetComponent<Rigidbody2D> ().isKinematic = false;
								bul.GetComponent<E_Bullet> ().enabled = true;
								Muzzle.GetComponent<Animator> ().Play ("Muzzle");
								Rules.Shot.Play ();
							} else {
								Misfired = true;
								Rules.Misfire.Play ();
							}
						}
					} else {
						
					}
					ShotMade = true;
				}
			}
		}
		// An innocent's death counts as a kill and an innocent death, costs 150 fame and starts
		// the fade and boo. An armed enemy's death adds one score and 100 fame.
		if (Dead == true) {
			if (Innocent == true) {
				if (Calculated == false) {
					GameData.kills += 1;
					GameData.innocents_died += 1;
					Rules.FameGainLoss (Rules.bulletLastPosition, 150, false);
					Calculated = true;
					Rules.Fade.SetActive (true);
					Rules.Fade.GetComponent<Animator> ().Play ("Innocent_Died");
					GameObject.Find ("Boo").GetComponent<AudioSource> ().Play ();
				}
			} else {
				if (Innocent == false && Calculated == false) {
					GameData.score += 1;
					GameData.kills += 1;
					Rules.FameGainLoss (Rules.bulletLastPosition, 100, true);
					Calculated = true;
				}
			}
		}
	}
	/// <summary>
	/// Setting ShotMade here stops any later shot.
	/// </summary>
	public void LoseGun () {
		GunLost = true;
		ShotMade = true;
		// Only an arm still showing offset 0 of a block is swapped and thrown off, so a second
		// call drops nothing new.
		if (Arm.GetComponent<SpriteRenderer>().sprite == Sprites[0] || Arm.GetComponent<SpriteRenderer>().sprite == Sprites[6] || Arm.GetComponent<SpriteRenderer>().sprite == Sprites[12]) {
			if (Rules.FirstEnemy == true) {
				Arm.GetComponent<SpriteRenderer> ().sprite = Sprites [1];
			}
			if (Rules.SecondEnemy == true) {
				Arm.GetComponent<SpriteRenderer> ().sprite = Sprites [7];
			}
			if (Rules.ThirdEnemy == true) {
				Arm.GetComponent<SpriteRenderer> ().sprite = Sprites [13];
			}
			// The copy leaves its hinge and becomes dynamic, and its E_Muzzle child is hidden. The
			// real E_Arm1–3 chain also becomes dynamic.
			var Loseable = Instantiate (Arm, Arm.transform.position, Arm.transform.rotation) as GameObject;
			Loseable.transform.tag = "E_Pistol";
			if (Rules.FirstEnemy == true) {
				Loseable.GetComponent<SpriteRenderer> ().sprite = Sprites [2];
			}
			if (Rules.SecondEnemy == true) {
				Loseable.GetComponent<SpriteRenderer> ().sprite = Sprites [8];
			}
			if (Rules.ThirdEnemy == true) {
				Loseable.GetComponent<SpriteRenderer> ().sprite = Sprites [14];
			}
			Loseable.GetComponent<HingeJoint2D> ().enabled = false;
			Loseable.GetComponent<Rigidbody2D> ().isKinematic = false;
			foreach (Transform child in Loseable.GetComponentsInChildren<Transform>()) {
				if (child != null && child.name == "E_Muzzle") {
					child.gameObject.SetActive (false);
				}
			}
			GameObject.Find ("E_Arm3").GetComponent<Rigidbody2D> ().isKinematic = false;
			GameObject.Find ("E_Arm2").GetComponent<Rigidbody2D> ().isKinematic = false;
			GameObject.Find ("E_Arm1").GetComponent<Rigidbody2D> ().isKinematic = false;
			Loseable.GetComponent<Rigidbody2D> ().AddForce (new Vector2 (Random.Range (-4f, 4f), Random.Range (0f, 6f)), ForceMode2D.Impulse);
			Loseable.GetComponent<Rigidbody2D> ().AddTorque (Random.Range (-5f, 5f), ForceMode2D.Impulse);
		}
		// The gun-loss bonus (score 2, fame 50) is paid once and only while alive. GoRagdoll may
		// set CalculatedGunLost first, which cancels it.
		if (CalculatedGunLost == false && GunLost == true) {
			if (Dead == false) {
				GameData.score += 2;
				Rules.FameGainLoss (Rules.bulletLastPosition, 50, true);
			}
			CalculatedGunLost = true;
		}
	}
	/// <summary>
	/// Dead is set first so the next Update scores the kill. Random.Range(0, 2) gives a 1 in 2
	/// chance to throw FallOffPart. Random.Range(0, 3) gives a 1 in 3 chance to drop the gun,
	/// without the arm chain release or the bonus of LoseGun.
	/// </summary>
	public void GoRagdoll () {
		Dead = true;
		if (Random.Range (0, 2) == 0 && Rules.Enemies [0].gameObject != null) {
			if (Rules.Enemies [0].gameObject.activeSelf) {
				GameObject.Find ("E_Head").GetComponent<SpriteRenderer> ().sprite = Heads [0];
			}
			FallOffPart.GetComponent<Rigidbody2D>().gameObject.SetActive(true);
			FallOffPart.GetComponent<Rigidbody2D> ().isKinematic = false;
			FallOffPart.GetComponent<Rigidbody2D> ().AddForce (new Vector2 (Random.Range (-2f, 2f), Random.Range (0f, 2f)), ForceMode2D.Impulse);
			FallOffPart.GetComponent<Rigidbody2D> ().AddTorque (Random.Range (-3f, 3f), ForceMode2D.Impulse);
			FallOffPart.tag = "E_Glasses";
			Rules.glassesOff = true;
		}
		if (Random.Range (0, 3) == 0) {
			CalculatedGunLost = true;
			if (Arm.GetComponent<SpriteRenderer> ().sprite == Sprites [0] || Arm.GetComponent<SpriteRenderer> ().sprite == Sprites [6] || Arm.GetComponent<SpriteRenderer> ().sprite == Sprites [12]) {
				if (Rules.FirstEnemy == true) {
					Arm.GetComponent<SpriteRenderer> ().sprite = Sprites [1];
				}
				if (Rules.SecondEnemy == true) {
					Arm.GetComponent<SpriteRenderer> ().sprite = Sprites [7];
				}
				if (Rules.ThirdEnemy == true) {
					Arm.GetComponent<SpriteRenderer> ().sprite = Sprites [13];
				}
				var Loseable = Instantiate (Arm, Arm.transform.position, Arm.transform.rotation) as GameObject;
				Loseable.transform.tag = "E_Pistol";
				if (Rules.FirstEnemy == true) {
					Loseable.GetComponent<SpriteRenderer> ().sprite = Sprites [2];
				}
				if (Rules.SecondEnemy == true) {
					Loseable.GetComponent<SpriteRenderer> ().sprite = Sprites [8];
				}
				if (Rules.ThirdEnemy == true) {
					Loseable.GetComponent<SpriteRenderer> ().sprite = Sprites [14];
				}
				Loseable.GetComponent<HingeJoint2D> ().enabled = false;
				Loseable.GetComponent<Rigidbody2D> ().isKinematic = false;
				foreach (Transform child in Loseable.GetComponentsInChildren<Transform>()) {
					if (child != null && child.name == "E_Muzzle") {
						child.gameObject.SetActive (false);
					}
				}
				Loseable.GetComponent<Rigidbody2D> ().AddForce (new Vector2 (Random.Range (-4f, 4f), Random.Range (0f, 6f)), ForceMode2D.Impulse);
				Loseable.GetComponent<Rigidbody2D> ().AddTorque (Random.Range (-5f, 5f), ForceMode2D.Impulse);
			}
		}
		// Body's child rigidbodies are collected on the first call and reused. Each one turns
		// dynamic so the body falls.
		if (GotRagdollParts == false) {
			Ragdoll = Body.GetComponentsInChildren<Rigidbody2D> ();
			GotRagdollParts = true;
		}
		foreach (Rigidbody2D child in Ragdoll) {
			if (child != null && child.GetComponent<Rigidbody2D> () != null) { 
				child.GetComponent<Rigidbody2D> ().isKinematic = false;
			}
		}
	}
}
