/*
 * Runs one 2D ragdoll fighter: a human-controlled one drags a limb toward the cursor while a
 * limited power budget lasts, and an AI-controlled one pulls its hitting parts toward a torso
 * object. Update tracks the mouse button and drains or refills power, FixedUpdate applies the
 * velocities, and LateUpdate handles death once health reaches zero. The grabbed flag and power
 * are shared across these three callbacks, and each of them does nothing unless allow_move is set.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;



public class RagdollFight : MonoBehaviour {

    public int health;

    public bool ai;

    Transform[] body_parts;
    bool grabbed = false;

    Transform selected_part;

    public float power;
    public float max_power;

    bool dead;

    public GameObject canv;

 
	public bool allow_move;

	// Use this for initialization
	void Start () {
		Time.timeScale = 1.5f;
        // GetComponentsInChildren returns the root transform and every descendant, so body_parts
        // is the full part list used both for grabbing and for releasing joints.
        body_parts = transform.GetComponentsInChildren<Transform>();
        power = max_power;
    }
	
	// Update is called once per frame
	void Update () {
       
		if (allow_move) {
		// A release is read here, every frame, so no frame without a physics step misses it.
		if (Input.GetMouseButtonUp(0))
		{
		grabbed = false;
		}
		// A held grab drains the power, which refills once the limb is let go.
		if (Input.GetMouseButton(0) && grabbed){
		// Power counts in scaled seconds: with max_power 3, a grab held for 3 seconds empties it,
		// and after release it refills at the same rate.
		power -=  Time.deltaTime;
		}else{
		power += Time.deltaTime;
		}
		
		if (power <= 0)
		{
		power = 0;
		}

		if(power >= max_power)
		{
		power = max_power;
		}
		}
	}

void LateUpdate() {

	if (allow_move) {

	if (health <= 0 && !dead)
	{
	dead = true;
	grabbed = false;
	power = 0;

		// Disabling every enabled hinge joint lets the body fall apart; the dead flag keeps this
		// block to a single run.
		foreach(Transform t in body_parts)
		{
			if(t.GetComponent<HingeJoint2D>() != null)
			{
				if(t.GetComponent<HingeJoint2D>().enabled)
				{
				t.GetComponent<HingeJoint2D>().enabled = false;
				}
			}
		}

        GameObject.Find("GirlGasp").GetComponent<AudioSource>().Play();
        canv.SetActive(true);

        if (transform.name == "Player")
        {
            GameObject.Find("Boo").GetComponent<AudioSource>().Play();
        }
        else
        {
            GameObject.Find("Cheer").GetComponent<AudioSource>().Play();
        }

    }

	}
}

    void FixedUpdate ()
    {
	if (allow_move) {
        if(health > 0)
        {
        if(!ai)
        {
            // Every part within 3 world units of the cursor overwrites selected_part, so the last
            // one in hierarchy order is dragged; presses over UI elements select nothing.
            foreach (Transform t in body_parts)
            
                if (Vector2.Distance(t.transform.position, Camera.main.ScreenToWorldPoint(Input.mousePosition)) < 3)
                {
                    
                    if (Input.GetMouseButton(0) && !UnityEngine.EventSystems.EventSystem.current.IsPointerOverGameObject())
                    {
                        selected_part = t;
                        grabbed = true;
                    }
                }


            if (grabbed)
            {
                if(selected_part != null)
                {
                    if(selected_part.GetComponent<Rigidbody2D>() != null)
                    {
						if(power > 0)
						{
                       
                         Rigidbody2D selected_body = selected_part.GetComponent<Rigidbody2D>();

                        

                        // The gain grows with the distance: a limb 2 units from the cursor, with
                        // fixedDeltaTime 0.02, gains 2 × 200 × 0.02 = 8 units per second each
                        // step.
                        selected_body.velocity = selected_body.velocity + new Vector2(
                        Camera.main.ScreenToWorldPoint(Input.mousePosition).x - selected_part.transform.position.x,
                        Camera.main.ScreenToWorldPoint(Input.mousePosition).y - selected_part.transform.position.y) * 200 * Time.fixedDeltaTime;

                        }
                    }
                }
            }
        }
        else
        {
            // The AI moves only while the object named Player is alive.
            if (!GameObject.Find("Player").GetComponent<RagdollFight>().dead)
            {

                foreach (Transform t in body_parts)
                    if (t.GetComponent<HitRagdoll>() != null)
                    {

                        t.GetComponent<Rigidbody2D>().velocity += new Vector2(GameObject.Find("Tors1").transform.position.x - t.transform.position.x, GameObject.Find("Tors1").transform.position.y - t.transform.position.y) * Time.deltaTime * 4;

                    }
                
                
            }
        }
        }
    }
    }

    public void playagain()
    {
        // SendMessage passes the level index to a LoadLevel method on the LoadingScreen object.
        GameObject.Find("LoadingScreen").SendMessage("LoadLevel", 5);
    }

    public void quit()
    {
        GameObject.Find("LoadingScreen").SendMessage("LoadLevel", 1);
    }

}
