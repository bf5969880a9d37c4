/*
 * At start, puts this object at the middle of the t, l, r or b edge, as chosen by param, of a main
 * orthographic view centered on the world origin; any other value leaves it in place.
 */
using UnityEngine;

public class GoToScreenBound : MonoBehaviour {

	public string param;

	// Use this for initialization
	void Start () {
		float height = Camera.main.orthographicSize * 2.0f;
		float width = height * Screen.width / Screen.height;
		switch (param) 
		{
		case "t":
			transform.position = new Vector3(0,height/2,0);
			break;
		case "l":
			transform.position = new Vector3(-width/2,0,0);
			break;
		case "r":
			transform.position = new Vector3(width/2,0,0);
			break;
		case "b":
			transform.position = new Vector3(0,-height/2,0);
			break;
		}
	}
}
