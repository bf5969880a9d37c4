/*
 * Plays the VersusZones animation unless the preference already reads True, then marks it shown.
 */
using UnityEngine;

using CodeStage.AntiCheat.ObscuredTypes;

public class VersusTutorial : MonoBehaviour {

	void Start () {
		if(ObscuredPrefs.GetString("VersusTutorialShown") != "True") {
		GetComponent<Animator>().Play("VersusZones");
		ObscuredPrefs.SetString("VersusTutorialShown", "True"); }
	}
}
