/*
 * Moves a NavMeshAgent along waypoints in two alternating phases. It walks for 15 seconds while a
 * sweeping forward ray looks for waypoint colliders, then stands still for 5 seconds with the
 * footsteps stopped. A ray hit within 5 units on a collider named target sends the agent to
 * target2. A hit on one named target2 sends it to target_now.
 */
using UnityEngine;
using UnityEngine.AI;

public class scp_lestnica : MonoBehaviour
{
	[SerializeField]
	NavMeshAgent agent;
	public Transform target;
	public Transform target2;
	public Transform target_now;
	RaycastHit hit;
	RaycastHit hit2;
	float theDistance;
	/// <summary>
	/// Both phases share this timer and zero it at each switch, so it counts 15 s of search, then 5
	/// s of rest.
	/// </summary>
	float timer_hiden;
	/// <summary>
	/// Only the first clip is used, so the array needs at least one entry.
	/// </summary>
	public AudioClip[] Shagi;
	public AudioSource fonMusic;

	private float search_see;
	private bool search_see_bool;



	public bool search = true;
	void Start ()
	{
		agent.SetDestination(target.position);
	}
	void Update ()
	{
		if (search == true) {
			timer_hiden += Time.deltaTime * 1;
			if (timer_hiden >= 15) {
				timer_hiden = 0;
				search = false;
				gameObject.GetComponent<Animator> ().Play ("Indle");
				gameObject.GetComponent<NavMeshAgent>().isStopped = true;
				fonMusic.clip = Shagi [0];
				fonMusic.Stop ();
			}
			
			// Анимация осмотра передом \\
			
			if (search_see_bool) {
				// search_see swings between about -3 and 3 at 10 units per second, roughly 0.6 s
				// per sweep. This tilts the local direction (search_see, 0, 3) up to about 45
				// degrees to either side.
				search_see += Time.deltaTime * 10;
				if (search_see >= 3) {
					search_see_bool = false;
				}
			}
			else {
				search_see -= Time.deltaTime * 10;
				if (search_see <= -3) {
					search_see_bool = true;
				}
			}
			
			Vector3 fwd = transform.TransformDirection (new Vector3 (search_see, 0, 3)) * 10;
			
			Debug.DrawRay (transform.position, fwd, Color.green);
			
			if (Physics.Raycast (transform.position, fwd, out hit)) {
				
			}
			theDistance = hit.distance;

			if (hit.collider != null && hit.distance <= 5 && hit.collider.name == "target" && target != target2) {
				target = target2;
				agent.SetDestination (target2.position);
				fonMusic.clip = Shagi [0];
				fonMusic.Play ();
			} else if (hit.collider != null && hit.distance <= 5 && hit.collider.name == "target2" && target != target_now) {
				target = target_now;
				agent.SetDestination (target.position);
				fonMusic.clip = Shagi [0];
				fonMusic.Play ();
			}
		} else {
			timer_hiden += Time.deltaTime * 1;
			if (timer_hiden >= 5) {
				timer_hiden = 0;
				search = true;
				gameObject.GetComponent<NavMeshAgent>().isStopped = false;
				gameObject.GetComponent<NavMeshAgent> ().speed = 0.7f;
				gameObject.GetComponent<Animator> ().Play ("Walking");
				fonMusic.clip = Shagi [0];
				fonMusic.Play ();
			}
		}
	}
	/// <summary>
	/// Uses target, which the ray checks reassign, so the agent heads for the latest waypoint
	/// reached in the chain.
	/// </summary>
	public void search_target(){
		agent.SetDestination (target.position);
	}
}
