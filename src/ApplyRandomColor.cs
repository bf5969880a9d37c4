/*
 * Gives this sprite a random RGB tint with a fixed alpha on wake.
 */
using UnityEngine;

public class ApplyRandomColor : MonoBehaviour {

	// Use this for initialization
	void Awake () {

		GetComponent<SpriteRenderer>().color = new Color(Random.Range(0f,1f),Random.Range(0f,1f),Random.Range(0f,1f),0.09803922f);

	}

}
