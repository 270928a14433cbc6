/*
 * Turns the player toward patch[0] or patch[1] and plays the matching animation on Player_s.
 */
using UnityEngine;
using UnityEngine.UI;

public class stremyanka : MonoBehaviour
{
	public GameObject Player_s;
	public Transform Player;
	public Transform[] patch;
	public void go_102(){
		Player.LookAt (patch[0]);
		Player_s.GetComponent<Animation>().Play ("train_reshotka_01");
	}
	public void go_105(){
		Player.LookAt (patch[1]);
		Player_s.GetComponent<Animation> ().Play ("train_reshotka_02");
	}
}
