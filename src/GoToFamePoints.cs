/*
 * Each frame, moves this Text toward the fame display referenced by rules and lowers its alpha
 * from 1.3 by the elapsed time, so it reaches 0 after about 1.3 seconds.
 */
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;

public class GoToFamePoints : MonoBehaviour {

	public Rules rules;
	private float transparency;

	// Use this for initialization
	void Start () {
		transparency = 1.3f;
	}
	
	// Update is called once per frame
	void Update () {
		transparency -= Time.deltaTime;
		// Each frame covers 2*deltaTime of the remaining gap.
		transform.position = Vector2.Lerp (transform.position, rules.Fame.transform.position, Time.deltaTime*2);
		GetComponent<Text> ().color = new Color (GetComponent<Text> ().color.r, GetComponent<Text> ().color.g, GetComponent<Text> ().color.b, transparency);
	}
}
