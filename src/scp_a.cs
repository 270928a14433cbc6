/*
 * Moves this object along the path waypoints and, roughly every 35 seconds, moves the SPC_ALL
 * transform to one of seven fixed positions that differ only in height. Both jobs run in Update,
 * so disabling this component, as scp_see and scp_attack do, freezes the timer and the patrol
 * together. The patrol runs forward to the last waypoint, back down to index 2, then forward
 * again.
 */
using UnityEngine;

public class scp_a : MonoBehaviour
{

    public Transform[] path;
    public Transform SPC_ALL;
    public int currentPoint;
	
	public float speed = 5f;
	public float reachDist = 1f;
    private bool go = true;
    private float next_level;
    private int rand_lv;

    void Start () {

		

    }

	void Update ()
	{


        // Counts seconds since the last relocation.
        next_level += Time.deltaTime *1f;

        float next_level_round = Mathf.RoundToInt(next_level);

        // RoundToInt makes this true once next_level passes about 34.5. Integer Random.Range(1,8)
        // only yields 1 to 7, so one branch always runs and resets the timer.
        if (next_level_round == 35)
        {
            rand_lv = Random.Range(1,8);
            if (rand_lv == 1)
            {
                SPC_ALL.position = new Vector3(212.121f, 117.95f, 136.9117f);
                next_level = 0;
            }
            else if(rand_lv == 2)
            {
                SPC_ALL.position = new Vector3(212.121f, 104.14f, 136.9117f);
                next_level = 0;
            }
            else if (rand_lv == 3)
            {
                SPC_ALL.position = new Vector3(212.121f, 90.27f, 136.9117f);
                next_level = 0;
            }
            else if (rand_lv == 4)
            {
                SPC_ALL.position = new Vector3(212.121f, 76.57f, 136.9117f);
                next_level = 0;
            }
            else if (rand_lv == 5)
            {
                SPC_ALL.position = new Vector3(212.121f, 59.15f, 136.9117f);
                next_level = 0;
            }
            else if (rand_lv == 6)
            {
                SPC_ALL.position = new Vector3(212.121f, 45.6f, 136.9117f);
                next_level = 0;
            }
            else if (rand_lv == 7)
            {
                SPC_ALL.position = new Vector3(212.121f, 28.1f, 136.9117f);
                next_level = 0;
            }

        }

		// The distance is measured before this frame's move, so arrival is judged from the
		// previous position.
		float distance = Vector3.Distance(path [currentPoint].position, transform.position);
		transform.position = Vector3.MoveTowards (transform.position, path [currentPoint].position, Time.deltaTime * speed);

		Vector3 point = path [currentPoint].position; 
		// Aiming at the waypoint at the object's own height limits LookAt to a turn about the
		// vertical axis.
		point.y = transform.position.y;

		transform.LookAt (point);

      

      
			if (distance <= reachDist) {
                if (go == true )
                {
                    currentPoint++;
                    if (currentPoint >= path.Length)
                    {
                        go = false;
                        // The return leg starts from index 17, so path needs at least 18 entries.
                        currentPoint = 17;
                    }
                }
                else
                {
                    currentPoint--;
                    // After the first pass, indices 0 and 1 are never visited again.
                    if (currentPoint <= 2)
                    {
                        go = true;
                    }

                }
			}



	}

	void OnDrawGizmos()
	{
		if (path.Length > 0) {
			for (int i = 0; i < path.Length; i++) {
				if (path [i] != null) {
					Gizmos.DrawSphere (path [i].position, reachDist);
				}
			}
		}
	}
}
