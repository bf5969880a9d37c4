/*
 * Sets allow_move on both named players' RagdollFight components so their ragdolls can move.
 */
using UnityEngine;

public class AllowRagdollsMove : MonoBehaviour {

	public void allowmove(){

		GameObject.Find("Player").GetComponent<RagdollFight>().allow_move = true;
		GameObject.Find("Player (1)").GetComponent<RagdollFight>().allow_move = true;

	}

}
