using UnityEngine;

/// <summary>
/// Turns on the Animator when a level loads. It then destroys this object once layer 0 reaches "New
/// State".
/// </summary>
public class EnableAnimatorOnLVLLoad : MonoBehaviour {
	
    void OnLevelWasLoaded() {

        GetComponent<Animator>().enabled = true;

    }

    void Update() {

        if (GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("New State")) {

            Destroy(gameObject);
        }
    }
}
