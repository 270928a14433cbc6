/*
 * Places this object at one of five preset local positions, chosen at random when it starts.
 * Random.Range with int arguments excludes the upper bound, so the values 1 to 5 each pick one
 * branch. Destroy(this) then removes only this component, so the placement runs once and the
 * object stays where it was put.
 */
using UnityEngine;

public class shkatulka_position : MonoBehaviour
{
    private int rand_pos;
    void Start()
    {
        rand_pos = Random.Range(1, 6);
        if (rand_pos == 1)
        {
            this.gameObject.transform.localPosition = new Vector3(-135.0463f, 125.2783f, -34.64024f);
        }
         else if (rand_pos == 2)
        {
            this.gameObject.transform.localPosition = new Vector3(-132.842f, 125.2783f, -31.63f);
        }
        else if (rand_pos == 3)
        {
            this.gameObject.transform.localPosition = new Vector3(-65.161f, 125.2783f, -31.63f);
        }
        else if (rand_pos == 4)
        {
            this.gameObject.transform.localPosition = new Vector3(-60.83f, 125.2783f, -35.55f);
        }
        else if (rand_pos == 5)
        {
            this.gameObject.transform.localPosition = new Vector3(-68.5f, 125.2783f, -35.55f);
        }

        Destroy(this);
        
    }
}
