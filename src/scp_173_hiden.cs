/*
 * Ends the player's run when the creature reaches them. Touching this trigger, or a call to
 * onDeadnow, takes one life from the shared UIControl counter and freezes the view and walk
 * controllers. It plays the See clip once on the background source, swaps the gameplay UI for the
 * death screen and turns the player toward scp_173. Continue is offered only while lives remain.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.AI;
public class scp_173_hiden : MonoBehaviour {
	public Transform scp_173;
	public Transform playeer;
	public AudioClip See;
	public AudioSource fonMusic;
	public GameObject MoveJoy;
	public GameObject invt;
	public GameObject take;
	public GameObject lights;
	public GameObject dead_spy;
	public GameObject menubtn;
	public GameObject continuue;
	public GameObject joymove;
	public GameObject scp_173_g;
	public UIControl live_now;
	/// <summary>
	/// Chooses the attack variant. True plays Indle_Attack and stops the agent outright. False
	/// plays Window_Attack, stops the agent only if it is enabled, pulls the player one step toward
	/// the creature and turns the creature to face them.
	/// </summary>
	public bool back;
	public Text popitok;
	/// <summary>
	/// Fires for the player entering the trigger and costs one life; the trigger is then switched
	/// off until scp_173 turns it on again.
	/// </summary>
	void OnTriggerEnter(Collider other){
		if (other.tag != "Player") return;
		GetComponent<Collider>().enabled = false;
		live_now.live -=1;
		// Shows the lives left in brackets: live 3 drops to 2 and the label reads (2).
		popitok.text = "(" + live_now.live.ToString() + ")";
		if (back == true) {
			Handheld.Vibrate();
			joymove.GetComponent<ViewController>().active_vies = false;
			joymove.GetComponent<ViewController>().stop_view();
			joymove.GetComponent<ViewController>().enabled = false;
			joymove.GetComponent <MoveController>().active_walk = false;
			joymove.GetComponent<MoveController>().stop_run();
			joymove.GetComponent <MoveController>().enabled = false;
			scp_173_g.GetComponent<scp_173>().enabled = false;
			scp_173_g.GetComponent<Animator>().Play ("Indle_Attack");
			scp_173_g.GetComponent<NavMeshAgent>().isStopped = true;
			fonMusic.clip = See;
			fonMusic.loop = false;
			fonMusic.Play();
			MoveJoy.SetActive(false);
			invt.SetActive(false);
			take.SetActive(false);
			lights.SetActive(false);
			dead_spy.SetActive(true);
			menubtn.SetActive(true);
			// Continue stays only while a life is left after the decrement. At live 1 the count
			// drops to 0 and only the menu button is shown.
			if (live_now.live >= 1) {
				continuue.SetActive (true);
			} else {
				continuue.SetActive(false);
			}
			playeer.LookAt(scp_173);
		} else {
			Handheld.Vibrate();
			joymove.GetComponent<ViewController>().active_vies = false;
			joymove.GetComponent<ViewController>().stop_view();
			joymove.GetComponent<ViewController>().enabled = false;
			joymove.GetComponent <MoveController>().active_walk = false;
			joymove.GetComponent<MoveController>().stop_run();
			joymove.GetComponent <MoveController>().enabled = false;
			scp_173_g.GetComponent<scp_173>().enabled = false;
			scp_173_g.GetComponent<Animator>().Play ("Window_Attack");
			if (scp_173_g.GetComponent<NavMeshAgent>().enabled == true) {
				scp_173_g.GetComponent<NavMeshAgent>().isStopped = true;
			}
			fonMusic.clip = See;
			fonMusic.loop = false;
			fonMusic.Play();
			MoveJoy.SetActive(false);
			invt.SetActive(false);
			take.SetActive(false);
			lights.SetActive(false);
			dead_spy.SetActive(true);
			menubtn.SetActive(true);
			if (live_now.live >= 1)
			{
				continuue.SetActive(true);
			}
			else
			{
				continuue.SetActive(false);
			}
			// This runs once per trigger event, so it is a single step of at most Time.deltaTime *
			// 10 units, e.g. 0.2 units for a 0.02 s step, not a steady pull.
			playeer.transform.position = Vector3.MoveTowards (playeer.transform.position, scp_173.transform.position, Time.deltaTime * 10);
			playeer.LookAt (scp_173);
			scp_173.LookAt(playeer);
		}
	}
	/// <summary>
	/// Death sequence for callers outside the trigger. It has no tag check and leaves the collider
	/// alone. It does not touch the scp_173 component or play an animation; it only stops the
	/// agent.
	/// </summary>
	public void onDeadnow(){
		live_now.live -= 1;
		popitok.text = "(" + live_now.live.ToString() + ")";
		joymove.GetComponent<ViewController>().active_vies = false;
		joymove.GetComponent<ViewController>().stop_view();
		joymove.GetComponent<ViewController>().enabled = false;
		joymove.GetComponent <MoveController>().active_walk = false;
		joymove.GetComponent<MoveController>().stop_run();
		joymove.GetComponent <MoveController>().enabled = false;
		scp_173_g.GetComponent<NavMeshAgent>().isStopped = true;
		fonMusic.clip = See;
		fonMusic.loop = false;
		fonMusic.Play();
		MoveJoy.SetActive(false);
		invt.SetActive(false);
		take.SetActive(false);
		lights.SetActive(false);
		dead_spy.SetActive(true);
		menubtn.SetActive(true);
		if (live_now.live >= 1) {
			continuue.SetActive (true);
		} else {
			continuue.SetActive(false);
		}
		playeer.transform.position = Vector3.MoveTowards (playeer.transform.position, scp_173.transform.position, Time.deltaTime * 10);
		playeer.LookAt (scp_173);
	}
}
