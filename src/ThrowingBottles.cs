/*
 * Throws bottles from this object's position on a random timer and manages game speed around them.
 * Update spawns and flings each clone, runs the slow motion after the player dies and, once that
 * ends, counts down to showing the repeat canvas. LateUpdate runs after Update each frame, so its
 * 0.05 while a player bullet nears a bottle overrides Update's 0.5 in that frame. QuitToMenu and
 * Restart send LoadLevel with 1 or 4 to the object named LoadingScreen.
 */
using UnityEngine;

public class ThrowingBottles : MonoBehaviour {
	public Player player;
	public Rules rules;
	public GameObject quit_button;
	public GameObject repeat_canvas;
	public AudioSource swosh;
	public GameObject bottleToClone;
	GameObject[] bullets;
	GameObject[] bottles;
	public float throwTimer;
	public float slowmotimer;
	public float resettimer;
	bool level_change_happened = false;
	 
	void Start () {
		// Seconds of death slow motion, counted down in Update by scaled frame time.
		slowmotimer = 1;
		quit_button.SetActive (false);
	}
	void LateUpdate () {
		bullets = GameObject.FindGameObjectsWithTag ("P_Bullet");
		bottles = GameObject.FindGameObjectsWithTag ("Bottle");
		if(GameData.pause == false){
			bool near = false;
			foreach(GameObject bullet in bullets){
				foreach(GameObject bottle in bottles){
					// Any bullet within 5 units of any bottle drops time to 0.05, whatever the
					// other pairs.
					if (Vector3.Distance(bullet.transform.position, bottle.transform.position) <= 5) {
						near = true;
					}
				}
			}
			// With no near pair left, even when no bullet is left, this slow motion ends; the
			// death slow motion of Update is left alone.
			if (near) {
				Time.timeScale = 0.05f;
			} else if (Time.timeScale == 0.05f) {
				Time.timeScale = 1;
			}
		}
	}

	// Update is called once per frame
	void Update () {
		rules.Fame.text = GameData.fame_tokens.ToString ();
		throwTimer -= Time.deltaTime;
		if (throwTimer <= 0) {
			swosh.Play ();
			var clone = Instantiate (bottleToClone, transform.position, transform.rotation) as GameObject;
			// The int overload of Random.Range excludes its maximum, so width is 1, 2 or 3 and the
			// exact test below holds; height is a float from 1 to 1.5.
			clone.transform.localScale = new Vector3 (Random.Range(1,4),Random.Range(1,1.5f),1);
			if (clone.transform.localScale.x == 1) {
				clone.GetComponent<Rigidbody2D>().mass = 3;
			} else if (clone.transform.localScale.x >= 2){
				clone.GetComponent<Rigidbody2D>().mass = 3.5f;
			}

			clone.GetComponent<Rigidbody2D> ().isKinematic = false;
			clone.GetComponent<Rigidbody2D> ().AddForce (new Vector2 (Random.Range (-110f, -220f), Random.Range (70f, 140f)), ForceMode2D.Impulse);
			clone.GetComponent<Rigidbody2D> ().AddTorque (Random.Range (-10f, 10f),ForceMode2D.Impulse);
			throwTimer = Random.Range (0.5f, 2);
		}
		if (player.Dead == true && slowmotimer>0 && GameData.pause == false) {
			slowmotimer -= Time.deltaTime;
			Time.timeScale = 0.5f;
		} else if (slowmotimer <= 0 && GameData.pause == false) {
			// Time rises by twice the frame time each frame until it reaches or passes 1.
			if (Time.timeScale < 1) {
				Time.timeScale += 2f * Time.deltaTime;
			}
		}
		if (slowmotimer <= 0) {
			resettimer -= Time.deltaTime;
			// The flag keeps the canvas from being activated again on later frames.
			if (resettimer <= 0 && level_change_happened == false) {
				repeat_canvas.SetActive (true);
				level_change_happened = true;
			}
		}
	}
	public void QuitToMenu(){
		GameObject loader = GameObject.Find ("LoadingScreen");
		loader.SendMessage ("LoadLevel", 1);
	}
	public void Restart(){
		GameObject loader = GameObject.Find ("LoadingScreen");
		loader.SendMessage ("LoadLevel", 4);
	}

}
