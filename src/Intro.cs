/*
 * Plays the Intro animation once the splash screen is over and translates the text. After a server
 * connection has been tried, a click asks the persistent LoadingScreen object to load scene 1.
 */
using UnityEngine;

public class Intro : MonoBehaviour
{
    private Animator animator;

    public AudioSource whooshSound;

    // Use this for initialization
    void Start()
    {
        animator = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        // load main menu
        if(!Application.isShowingSplashScreen)
        {
            // Playback starts only from the Nothing state, so the animation is not restarted every
            // frame while Intro runs.
            if (animator.GetCurrentAnimatorStateInfo(0).IsName("Nothing"))
            {
	            animator.Play("Intro");
                Translator.Translate();
            }
        }

        if (HeroicLabs.tried_to_connect && Input.GetMouseButtonDown(0))
        {
            LoadMenu();
        }
    }

    public void LoadMenu()
    {
        GameObject.Find("LoadingScreen").SendMessage("LoadLevel", 1);
    }

    public void PlayWhooshSound()
    {
        whooshSound.Play();
    }
}
