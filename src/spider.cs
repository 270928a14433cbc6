/*
 * Moves this object back and forth between the end and start_sp points at 0.502 units per second.
 * It reverses when the spiders transform drops to height 30 or rises to 155.1.
 */
using UnityEngine;

public class spider : MonoBehaviour
{


    public Transform spiders;
    public Transform end;
    public Transform start_sp;
    public bool end_spider;
    private float speed = 0.502f;


    void Start()
    {

    }

    void Update()
    {
        // While end_spider is false the object heads to end. Both blocks run in the same frame, so
        // a flip starts the return at once.
        if (!end_spider)
        {
            if (spiders.transform.position.y <= 30)
            {
                end_spider = true;
            }
            else
            {
                transform.position = Vector3.MoveTowards(spiders.transform.position, end.transform.position, Time.deltaTime * speed);

            }
        }

        if (end_spider)
        {
            if (spiders.transform.position.y >= 155.1f)
            {
                end_spider = false;
            }
            else
            {
                transform.position = Vector3.MoveTowards(spiders.transform.position, start_sp.transform.position, Time.deltaTime * speed);
            }
        }
    }

}
