/*
 * Runs a two-player quick-draw duel on one screen. The bulb flickers for a random 1 to 5 seconds.
 * A tap before then flags a misfire that blocks that player's shots from then on, and a later tap
 * fires once per reload period. Player 1 aims by tapping the right half in Update, player 2 the
 * left half in LateUpdate. Update also drives the bulb lighting, slows time while opposing bullets
 * are close, and asks the loading screen for level 3 after a death or when both players are
 * disarmed. The public p1_Ragdoll and p2_Ragdoll score the round and hand the body to physics.
 */
using System.Collections.Generic;

using System;

using CodeStage.AntiCheat.ObscuredTypes;

using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Analytics;

public class Versus : MonoBehaviour {
	
	//BULB
	public HeroicLabs HeroicLabs;
	
	public AudioSource click;
	public AudioSource reload;
	public AudioSource misfire;
	public AudioSource shot;
	/// <summary>
	/// Black overlay whose alpha Update sets every frame: 1 minus the bulb's alpha while the timer
	/// runs, 0 once lit, and 1 after the bulb is gone.
	/// </summary>
	public GameObject bulbLight;
	public GameObject fade;
	/// <summary>
	/// Can become null mid-round, so Update checks it before touching its renderer.
	/// </summary>
	public GameObject bulb;
		
		//PLAYER 1
		public GameObject p1;
		/// <summary>
		/// Rotated to the aim angle, and its rotation also orients each bullet spawned for player
		/// 1.
		/// </summary>
		public GameObject p1_Shoulder;
		public GameObject p1_pistol;
		public GameObject p1_Muzzle;
		public GameObject p1_Chamber;
		public GameObject p1_Spawner;
		/// <summary>
		/// Template cloned for each shot; only the clone's Rigidbody2D is made dynamic.
		/// </summary>
		public GameObject p1_Bullet;
		public GameObject p1_Shell;
	
		//PLAYER 2
		public GameObject p2;
		public GameObject p2_Shoulder;
		public GameObject p2_pistol;
		public GameObject p2_Muzzle;
		public GameObject p2_Chamber;
		public GameObject p2_Spawner;
		public GameObject p2_Bullet;
		public GameObject p2_Shell;
	
	//FLAGS
	public bool p1_ShotFirst;
	/// <summary>
	/// Update keeps p1_ShotFirst and p2_ShotFirst opposite while exactly one player has fired; once
	/// both have fired neither changes, so they record who shot first.
	/// </summary>
	public bool p2_ShotFirst;
	
	public bool p1_canContinueShooting;
	public bool p2_canContinueShooting;
	
	public bool firstBusy;
    public bool secondBusy;
	
	public bool bulletsMet;
	
		//PLAYER 1
		public bool p1_Dead;
		/// <summary>
		/// Set when player 1 taps before the bulb lights; nothing here clears it, so it stops all
		/// later shots and makes each later valid tap play the misfire sound.
		/// </summary>
		public bool p1_Misfire;
		public bool p1_ShotMade;
		/// <summary>
		/// When true, player 1's input is skipped entirely; both guns lost ends the round.
		/// </summary>
		public bool p1_GunLost;
	
		//PLAYER 2
		public bool p2_Dead;
		public bool p2_Misfire;
		public bool p2_ShotMade;
		public bool p2_GunLost;
		/// <summary>
		/// While true, Update unlocks achievement 30 every frame and turns off the trail renderers
		/// on both bullet templates.
		/// </summary>
		public bool bulbshot;
	
	//VARIABLES
	public ObscuredInt p1_Score;
	public ObscuredInt p2_Score;
	
	/// <summary>
	/// Last accepted touch aim in radians, measured from the shoulder; it persists between frames
	/// but is acted on only in the frame a new tap sets it.
	/// </summary>
	public ObscuredFloat p1_point;
	public ObscuredFloat p2_point;
	public ObscuredFloat p2_angle1;
	public ObscuredFloat p2_angle2;
	
	/// <summary>
	/// Seconds until the bulb lights, counting down in scaled time; positive means too early to
	/// fire, and it keeps falling below zero since only its sign is read.
	/// </summary>
	public ObscuredFloat timer;
	/// <summary>
	/// Counts down once the round is over; it is set to 1000 after the load request so the
	/// countdown does not ask again.
	/// </summary>
	public ObscuredFloat newDuelTimer;
	
		//PLAYER 1
		public ObscuredFloat p1_ReloadTimer;
		/// <summary>
		/// Cooldown written into p1_ReloadTimer after each shot.
		/// </summary>
		public ObscuredFloat p1_ReloadTimerReset;
	
		//PLAYER 2
		public ObscuredFloat p2_ReloadTimer;
		public ObscuredFloat p2_ReloadTimerReset;
	
	
	//SPRITES
	public Sprite p1_armed;
	public Sprite p1_arm;
	public Sprite p1_gun;
		
	public Sprite p2_armed;
	public Sprite p2_arm;
	public Sprite p2_gun;
	
	//ARRAYS
	private GameObject[] P_Bullets;
	/// <summary>
	/// Rebuilt each Update by tag search; the slow-motion check pairs every P_Bullet with every
	/// E_Bullet.
	/// </summary>
	private GameObject[] E_Bullets;
	
	private Text[] Texts;
	
	
	void Awake () {
		GameObject.Find("Music").GetComponent<AudioSource>().Play();
		// Labels show the GameData totals at load time, so points awarded by the ragdoll methods
		// appear only after the next load.
		GameObject.Find("Score").GetComponent<Text>().text = GameData.player1_versus_score.ToString();
		GameObject.Find("Score2").GetComponent<Text>().text = GameData.player2_versus_score.ToString();
		
		fade.SetActive(true);
		fade.GetComponent<Animator>().Play("Fade_Outro");
		
		reload.Play();
		
		// Float Random.Range includes both ends, so the bulb lights after 1 to 5 seconds of scaled
		// time.
		timer = UnityEngine.Random.Range(1f, 5f);
	}
	
	void Start() {
			// The analytics event is sent only when online; the achievement unlock below runs
			// either way.
			if (HeroicLabs.online == true) {
			var EventName = "Versus";
	  
			var EventData = new Dictionary<string, object>();
			// The nickname travels inside the key string, with a null value.
			EventData.Add("Player " + GameData.nickname + " playing Versus mode.", null);
	  
			Analytics.CustomEvent(EventName, EventData);
			}
		
		GameData.UnlockAchievement(27);
	}
	
	/// <summary>
	/// Works in a fixed order each frame: bulb visuals, Escape, slow motion, end-of-round
	/// countdown, timer decrements, then player 1 input. Timers drop before the input check, so a
	/// shot can fire in the very frame the timer reaches zero.
	/// </summary>
	void Update() {
		if(bulbshot) {
			GameData.UnlockAchievement(30);
			
			p1_Bullet.GetComponent<TrailRenderer>().enabled = false;
			p2_Bullet.GetComponent<TrailRenderer>().enabled = false;
		}
		
		if(p1_ShotMade && !p2_ShotMade) {
			p1_ShotFirst = true;
			p2_ShotFirst = false;
		} else if(p2_ShotMade && !p1_ShotMade) {
			p2_ShotFirst = true;
			p1_ShotFirst = false;
		}

		// While unlit, the bulb's alpha is re-randomized between 0 and 0.5 each frame to flicker;
		// Lightb is looked up by name every time and skipped if absent.
		if(timer > 0){
			if(bulb != null) {
				bulb.GetComponent<SpriteRenderer>().color = new Color(bulb.GetComponent<SpriteRenderer>().color.r, bulb.GetComponent<SpriteRenderer>().color.g, bulb.GetComponent<SpriteRenderer>().color.b, UnityEngine.Random.Range(0.0f, 0.5f));
			}
			
			// This zero intensity is overwritten by the random intensity below in the same frame,
			// so only the range of 50 survives.
			if(GameObject.Find("Lightb")) {
			GameObject.Find("Lightb").GetComponent<Light>().intensity = 0;}
			if(GameObject.Find("Lightb")) {
			GameObject.Find("Lightb").GetComponent<Light>().range = 50; }
		}
		else if(timer <= 0){
			if(bulb != null) {
				bulb.GetComponent<SpriteRenderer>().color = new Color(bulb.GetComponent<SpriteRenderer>().color.r, bulb.GetComponent<SpriteRenderer>().color.g, bulb.GetComponent<SpriteRenderer>().color.b, 1f);
			}
			
			if(GameObject.Find("Lightb")) {
			GameObject.Find("Lightb").GetComponent<Light>().intensity = 2; }
			if(GameObject.Find("Lightb")) {
			GameObject.Find("Lightb").GetComponent<Light>().range = 150; }
		}
		
		// The overlay is reset to opaque and then reduced by the bulb's alpha, giving 1 - a: a
		// flicker alpha of 0.3 leaves the overlay at 0.7.
		if(timer > 0){
			bulbLight.GetComponent<SpriteRenderer>().color = new Color(0, 0, 0, 1f);
			bulbLight.GetComponent<SpriteRenderer>().color = new Color(0, 0, 0, bulbLight.GetComponent<SpriteRenderer>().color.a - 
			bulb.GetComponent<SpriteRenderer>().color.a);
			
			if(GameObject.Find("Lightb")) {
			GameObject.Find("Lightb").GetComponent<Light>().intensity = UnityEngine.Random.Range(0.1f, 1f); }
		}
		else {
			// Once lit, the overlay is fully transparent and Lightb sits at intensity 2, range
			// 150, matching the values set above.
			bulbLight.GetComponent<SpriteRenderer>().color = new Color(0, 0, 0, 0);
			
			if(GameObject.Find("Lightb")) {
			GameObject.Find("Lightb").GetComponent<Light>().intensity = 2;}
			if(GameObject.Find("Lightb")) {
			GameObject.Find("Lightb").GetComponent<Light>().range = 150; }
		}
		
		// A shot bulb is destroyed, and then compares equal to null.
		if(bulb == null) {
			// Runs after the branches above, so a missing bulb overrides them: overlay opaque and
			// Lightb off.
			bulbLight.GetComponent<SpriteRenderer>().color = new Color(0, 0, 0, 1f);
			
			if(GameObject.Find("Lightb")) {
			GameObject.Find("Lightb").GetComponent<Light>().intensity = 0; }
		}
		
		
		// Clearing the flag makes VersusTutorial play its zones animation again on the next visit.
		if (Input.GetKeyDown(KeyCode.Escape)) {
            click.Play();
			
			GameObject.Find("LoadingScreen").SendMessage("LoadLevel", 1);
			
			ObscuredPrefs.SetString("VersusTutorialShown", "False");
        }
		
		// Both lists are rebuilt every frame, so bullets spawned or destroyed since the last frame
		// are counted.
		P_Bullets = GameObject.FindGameObjectsWithTag("P_Bullet");
		E_Bullets = GameObject.FindGameObjectsWithTag("E_Bullet");
		
		bool bulletsNear = false;
		foreach(GameObject Ps in P_Bullets)
		{
			foreach(GameObject Es in E_Bullets)
			{
				// Any close pair slows time, whatever the other pairs. Once bulletsMet is set,
				// slow motion stops.
				if(!bulletsMet && Vector3.Distance(Ps.transform.position, Es.transform.position) <= 4f)
				{
					bulletsNear = true;
				}
			}
		}
		if(bulletsNear)
		{
			// Every countdown here uses scaled Time.deltaTime, so at 0.02 the timers, reloads and
			// end delay all run 50 times slower.
			Time.timeScale = 0.02f;
		}
		else if(Time.timeScale == 0.02f)
		{
			// With no close pair left, even when one of the bullets is gone, time runs normally again.
			Time.timeScale = 1;
		}
		
		// && binds tighter than ||, so the round ends on either death, on both misfires, or on
		// both guns lost; a single misfire does not end it.
		if(p1_Dead == true || p2_Dead == true || (p1_Misfire == true && p2_Misfire == true || p1_GunLost == true && p2_GunLost == true)) {
		newDuelTimer -= Time.deltaTime;
		
		if(newDuelTimer <= 0) {
			newDuelTimer = 1000f;
			GameObject.Find("LoadingScreen").SendMessage("LoadLevel", 3);}
		}
		
		
		timer -= Time.deltaTime;
		
		// Player 1's reload is checked later in this method, player 2's in LateUpdate, both after
		// this decrement.
		p1_ReloadTimer -= Time.deltaTime;
		p2_ReloadTimer -= Time.deltaTime;
		
		// Player 1 input is ignored while dead, disarmed or reloading.
		if(p1_Dead == false) {
		if(p1_GunLost == false) {
		
		if(p1_ReloadTimer <= 0) {
		
		
		
		// Desktop builds share the left mouse button between both players, split by screen half,
		// and ignore clicks over UI.
		if(Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.OSXPlayer) {
			
			if (Input.GetMouseButtonDown(0) && !EventSystem.current.IsPointerOverGameObject() ) {
			
			// Clicks right of the camera centre belong to player 1.
			if(Camera.main.ScreenToWorldPoint (Input.mousePosition).x > Camera.main.transform.position.x) {
			// Radians from shoulder to click: a click 10 units right and 5 below gives atan2(-5,
			// 10), about -0.46, inside the allowed range.
			float point = Mathf.Atan2 (Camera.main.ScreenToWorldPoint (Input.mousePosition).y - p1_Shoulder.transform.position.y, Camera.main.ScreenToWorldPoint (Input.mousePosition).x - p1_Shoulder.transform.position.x);
			
			// Outside about -97° to +27.5° the click is ignored entirely: no aim, no shot and no
			// misfire.
			if(point >= -1.70f && point <= 0.48f) {
			p1_Shoulder.transform.eulerAngles = new Vector3(0, 0, point * Mathf.Rad2Deg);
			
			// A click before the bulb lights still moves the arm but only sets the misfire flag.
			if(timer > 0){p1_Misfire = true;}
			
			else if(!p1_Misfire && p1_ReloadTimer <= 0.0f) {
				// Restarting the cooldown makes the outer reload check skip player 1's input until
				// it expires again.
				p1_ReloadTimer = p1_ReloadTimerReset;
				
				shot.Play();
				p1_ShotMade = true;
				
				// The bullet takes the shoulder's rotation, so a velocity of 100 along its rotated
				// right axis sends it where the arm points.
				GameObject theBullet = Instantiate(p1_Bullet, p1_Spawner.transform.position, p1_Shoulder.transform.rotation) as GameObject;
				theBullet.transform.SetParent(GameObject.Find("Objects").transform);
				
				theBullet.GetComponent<Rigidbody2D>().isKinematic = false;
				theBullet.GetComponent<Rigidbody2D>().velocity = theBullet.transform.TransformDirection(Vector3.right * 100);
				
				// The shell gets a random impulse of 3 to 6 upward and up to 1 sideways, plus a
				// random spin.
				GameObject theShell = Instantiate(p1_Shell, p1_Chamber.transform.position, p1_Chamber.transform.rotation) as GameObject;
				theShell.transform.SetParent(GameObject.Find("Objects").transform);
				
				theShell.GetComponent<Rigidbody2D>().isKinematic = false;
				theShell.GetComponent<Rigidbody2D>().AddForce(new Vector3(UnityEngine.Random.Range(-1f, 1f), UnityEngine.Random.Range(3f, 6f), 0), ForceMode2D.Impulse);
				theShell.GetComponent<Rigidbody2D>().AddTorque(UnityEngine.Random.Range(-0.6f, 0.6f), ForceMode2D.Impulse);
				
				p1_Muzzle.GetComponent<Animator>().Play("Muzzle");
			}
			
			// Plays right after the misfire is set, and again on every later in-range click
			// because the flag stays true.
			if(p1_Misfire == true) {
				misfire.Play();
			}	
			}
			}}
		}
		
		
		
		// Touch indexes 0 and 1 are read only while that many fingers are down.
		if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.WP8Player) {
			
				// Reset each frame so only a new tap counts; touch 1 is tried only if touch 0 gave
				// no player 1 aim.
				bool p1_touched = false;
				// Touch 0 counts only in its Began phase, off the UI and right of centre.
				if (Input.touchCount > 0 && !EventSystem.current.IsPointerOverGameObject(Input.GetTouch (0).fingerId)) {
					if (Input.GetTouch (0).phase == TouchPhase.Began) {
						if(Camera.main.ScreenToWorldPoint (Input.GetTouch (0).position).x > Camera.main.transform.position.x) {
						p1_point = Mathf.Atan2 (Camera.main.ScreenToWorldPoint (Input.GetTouch (0).position).y - p1_Shoulder.transform.position.y, Camera.main.ScreenToWorldPoint (Input.GetTouch (0).position).x - p1_Shoulder.transform.position.x);
						p1_touched = true;
					}}
				}
				if (!p1_touched && Input.touchCount > 1) {
					if (!EventSystem.current.IsPointerOverGameObject(Input.GetTouch (1).fingerId)) {
					if (Input.GetTouch (1).phase == TouchPhase.Began) {
						if(Camera.main.ScreenToWorldPoint (Input.GetTouch (1).position).x > Camera.main.transform.position.x) {
						p1_point = Mathf.Atan2 (Camera.main.ScreenToWorldPoint (Input.GetTouch (1).position).y - p1_Shoulder.transform.position.y, Camera.main.ScreenToWorldPoint (Input.GetTouch (1).position).x - p1_Shoulder.transform.position.x);
						p1_touched = true;
					}}
				}
				}
			
			// Only a tap on this half in this frame aims and fires; p1_point keeps the last aim.
			if(p1_touched && p1_point >= -1.70f && p1_point <= 0.48f) {
			p1_Shoulder.transform.eulerAngles = new Vector3(0, 0, p1_point * Mathf.Rad2Deg);
			
			// Misfire and firing follow the same rules as the mouse path.
			if(timer > 0){p1_Misfire = true;}
			
			else if(!p1_Misfire && p1_ReloadTimer <= 0.0f) {
				p1_ReloadTimer = p1_ReloadTimerReset;
				
				shot.Play();
				p1_ShotMade = true;
				
				GameObject theBullet = Instantiate(p1_Bullet, p1_Spawner.transform.position, p1_Shoulder.transform.rotation) as GameObject;
				theBullet.transform.SetParent(GameObject.Find("Objects").transform);
				
				theBullet.GetComponent<Rigidbody2D>().isKinematic = false;
				theBullet.GetComponent<Rigidbody2D>().velocity = theBullet.transform.TransformDirection(Vector3.right * 100);
				
				GameObject theShell = Instantiate(p1_Shell, p1_Chamber.transform.position, p1_Chamber.transform.rotation) as GameObject;
				theShell.transform.SetParent(GameObject.Find("Objects").transform);
				
				theShell.GetComponent<Rigidbody2D>().isKinematic = false;
				theShell.GetComponent<Rigidbody2D>().AddForce(new Vector3(UnityEngine.Random.Range(-1f, 1f), UnityEngine.Random.Range(3f, 6f), 0), ForceMode2D.Impulse);
				theShell.GetComponent<Rigidbody2D>().AddTorque(UnityEngine.Random.Range(-0.6f, 0.6f), ForceMode2D.Impulse);
				
				p1_Muzzle.GetComponent<Animator>().Play("Muzzle");
			}
			
			if(p1_Misfire == true) {
				misfire.Play();
			}	
			}
			}
		}}}
	}
	
		
	/// <summary>
	/// Handles player 2 after every Update has run, reading the same frame's input; a tap reaches
	/// both handlers, but the screen-half checks let only one act on it.
	/// </summary>
	void LateUpdate (){
		if(p2_Dead == false) {
		if(p2_GunLost == false) {
			
		// p2_ReloadTimer was already lowered in Update this frame.
		if(p2_ReloadTimer <= 0) {
		
		
		
		if(Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.OSXPlayer) {
			
			if (Input.GetMouseButtonDown(0) && !EventSystem.current.IsPointerOverGameObject() ) {
			// Clicks left of the camera centre belong to player 2.
			if(Camera.main.ScreenToWorldPoint (Input.mousePosition).x < Camera.main.transform.position.x) {
			// The vector is reversed, shoulder minus click, so a click straight left gives 0
			// rather than π: shoulder (0,0) and click (-10,2) give atan2(-2, 10), about -0.20.
			float point = Mathf.Atan2 (p2_Shoulder.transform.position.y - Camera.main.ScreenToWorldPoint (Input.mousePosition).y, p2_Shoulder.transform.position.x - Camera.main.ScreenToWorldPoint (Input.mousePosition).x);
			
			// Allowed range is about -40° to +34°.
			if(point >= -0.7f && point <= 0.6f) {
			p2_Shoulder.transform.eulerAngles = new Vector3(0, 0, point * Mathf.Rad2Deg);
			
			if(timer > 0){p2_Misfire = true;}
			
			else if(!p2_Misfire && p2_ReloadTimer <= 0.0f) {
				p2_ReloadTimer = p2_ReloadTimerReset;
				
				shot.Play();
				p2_ShotMade = true;
				
				GameObject theBullet = Instantiate(p2_Bullet, p2_Spawner.transform.position, p2_Shoulder.transform.rotation) as GameObject;
				theBullet.transform.SetParent(GameObject.Find("Objects").transform);
				
				theBullet.GetComponent<Rigidbody2D>().isKinematic = false;
				// Vector3.left pairs with the reversed angle so the bullet heads toward the tapped
				// side.
				theBullet.GetComponent<Rigidbody2D>().velocity = theBullet.transform.TransformDirection(Vector3.left * 100);
				
				GameObject theShell = Instantiate(p2_Shell, p2_Chamber.transform.position, p2_Chamber.transform.rotation) as GameObject;
				theShell.transform.SetParent(GameObject.Find("Objects").transform);
				
				theShell.GetComponent<Rigidbody2D>().isKinematic = false;
				theShell.GetComponent<Rigidbody2D>().AddForce(new Vector3(UnityEngine.Random.Range(-1f, 1f), UnityEngine.Random.Range(3f, 6f), 0), ForceMode2D.Impulse);
				theShell.GetComponent<Rigidbody2D>().AddTorque(UnityEngine.Random.Range(-0.6f, 0.6f), ForceMode2D.Impulse);
				
				p2_Muzzle.GetComponent<Animator>().Play("Muzzle");
			}
			
			if(p2_Misfire == true) {
				misfire.Play();
			}	
			}
			}}
		}
		
		
		
		// Mirrors player 1's touch path, with taps left of centre.
		if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.WP8Player) {
			
				bool p2_touched = false;
				if (Input.touchCount > 0 && !EventSystem.current.IsPointerOverGameObject(Input.GetTouch (0).fingerId)) {
					if (Input.GetTouch (0).phase == TouchPhase.Began) {
			if(Camera.main.ScreenToWorldPoint (Input.GetTouch (0).position).x < Camera.main.transform.position.x) {
			p2_point = Mathf.Atan2 (p2_Shoulder.transform.position.y - Camera.main.ScreenToWorldPoint (Input.GetTouch (0).position).y, p2_Shoulder.transform.position.x - Camera.main.ScreenToWorldPoint (Input.GetTouch (0).position).x);
			p2_touched = true;
					}}
				}
				if (!p2_touched && Input.touchCount > 1) {
					if (!EventSystem.current.IsPointerOverGameObject(Input.GetTouch (1).fingerId)) {
					if (Input.GetTouch (1).phase == TouchPhase.Began) {
			if(Camera.main.ScreenToWorldPoint (Input.GetTouch (1).position).x < Camera.main.transform.position.x) {
			p2_point = Mathf.Atan2 (p2_Shoulder.transform.position.y - Camera.main.ScreenToWorldPoint (Input.GetTouch (1).position).y, p2_Shoulder.transform.position.x - Camera.main.ScreenToWorldPoint (Input.GetTouch (1).position).x);
			p2_touched = true;
					}}
				}
				}
			
			// A tap from this frame within range aims, then misfires or fires as for player 1.
			if(p2_touched && p2_point >= -0.7f && p2_point <= 0.6f) {
			p2_Shoulder.transform.eulerAngles = new Vector3(0, 0, p2_point * Mathf.Rad2Deg);
			
			if(timer > 0){p2_Misfire = true;}
			
			else if(!p2_Misfire && p2_ReloadTimer <= 0.0f) {
				p2_ReloadTimer = p2_ReloadTimerReset;
				
				shot.Play();
				p2_ShotMade = true;
				
				GameObject theBullet = Instantiate(p2_Bullet, p2_Spawner.transform.position, p2_Shoulder.transform.rotation) as GameObject;
				theBullet.transform.SetParent(GameObject.Find("Objects").transform);
				
				theBullet.GetComponent<Rigidbody2D>().isKinematic = false;
				theBullet.GetComponent<Rigidbody2D>().velocity = theBullet.transform.TransformDirection(Vector3.left * 100);
				
				GameObject theShell = Instantiate(p2_Shell, p2_Chamber.transform.position, p2_Chamber.transform.rotation) as GameObject;
				theShell.transform.SetParent(GameObject.Find("Objects").transform);
				
				theShell.GetComponent<Rigidbody2D>().isKinematic = false;
				theShell.GetComponent<Rigidbody2D>().AddForce(new Vector3(UnityEngine.Random.Range(-1f, 1f), UnityEngine.Random.Range(3f, 6f), 0), ForceMode2D.Impulse);
				theShell.GetComponent<Rigidbody2D>().AddTorque(UnityEngine.Random.Range(-0.6f, 0.6f), ForceMode2D.Impulse);
				
				p2_Muzzle.GetComponent<Animator>().Play("Muzzle");
			}
			
			if(p2_Misfire == true) {
				misfire.Play();
			}	
			}
			}
		}}}
	}
	
	
	
	
	
	
	
	public void p1_Ragdoll() {
		// The first death of the round, with the other player alive, scores for the other player.
		if(!p1_Dead && !p2_Dead) { GameData.player2_versus_score += 1; }
		// Setting this also stops player 1's input and starts the end-of-round countdown in
		// Update.
		p1_Dead = true;
		// GetComponentsInChildren includes p1 itself, so every body part turns dynamic; calling
		// again redoes this but never scores twice.
		Rigidbody2D[] rigidBodies2D = p1.GetComponentsInChildren<Rigidbody2D>();
		foreach (Rigidbody2D rigidBody2D in rigidBodies2D){ 
            rigidBody2D.GetComponent<Rigidbody2D>().isKinematic = false; 
		}
	}
	
	public void p2_Ragdoll() {
		// The first death, with player 1 still alive, scores for player 1.
		if(!p1_Dead && !p2_Dead) { GameData.player1_versus_score += 1; }
		p2_Dead = true;
		Rigidbody2D[] rigidBodies2D = p2.GetComponentsInChildren<Rigidbody2D>();
		foreach (Rigidbody2D rigidBody2D in rigidBodies2D){ 
            rigidBody2D.GetComponent<Rigidbody2D>().isKinematic = false; 
		}
	}
	
	/// <summary>
	/// Does the same as Escape in Update: click sound, tutorial flag cleared, level 1 requested.
	/// </summary>
	public void Quit() {
        click.Play();
		
		ObscuredPrefs.SetString("VersusTutorialShown", "False");
		
		GameObject.Find("LoadingScreen").SendMessage("LoadLevel", 1);
    }
}
