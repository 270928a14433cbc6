/*
 * Moves a UI element 100 units toward the first neighbouring direction that is not blocked, using
 * physics raycasts to find blockers. Update only draws the four probe rays for the scene view,
 * while Step does the probing and the move. The four direction flags are shared fields: Step
 * clears a flag on a nearby hit and sets all four back to true before it returns.
 */
using UnityEngine;
using UnityEngine.UI;

public class pyatnashki_01 : MonoBehaviour
{
    private  RectTransform m_RectTransform;
    public int steps;
    public int activiti;
    public float x;
    public float y;
    public bool see;

    /// <summary>
    /// All four raycasts in Step reuse this field, and each cast overwrites it before its result is
    /// read.
    /// </summary>
    private RaycastHit hit;

    private float theDistance;
    private RaycastHit hit_left;

    private float theDistance_left;
    private RaycastHit hit_duwn;

    private float theDistance_duwn;
    private RaycastHit hit_right;

    private float theDistance_right;

    private int intelligence = 5;
    /// <summary>
    /// A flag stays true when its ray finds nothing within 2 units. The left flag belongs to the
    /// local +x ray and moves the element by +100 in x, and right belongs to local -x.
    /// </summary>
    public bool up = true;
    public bool left = true;
    public bool duwn = true;
    public bool right = true;




    // Update is called once per frame
    void Update()
    {
        // These debug rays are one unit long, which is half the 2-unit blocking distance that Step
        // checks.
        Vector3 forward = transform.TransformDirection(Vector3.up) * 1f;
        Debug.DrawRay(transform.position, forward, Color.green);
        Vector3 forward_left = transform.TransformDirection(Vector3.right) * 1f;
        Debug.DrawRay(transform.position, forward_left, Color.green);
        Vector3 forward_duwn = transform.TransformDirection(-Vector3.up) * 1f;
        Debug.DrawRay(transform.position, forward_duwn, Color.green);
        Vector3 forward_right = transform.TransformDirection(-Vector3.right) * 1f;
        Debug.DrawRay(transform.position, forward_right, Color.green);

    }

    


    /// <summary>
    /// Casts four rays of unlimited length from the object's position and clears the flag of any
    /// direction whose first hit lies within 2 units. It then moves the RectTransform 100 units
    /// toward the first open direction, in the order up, left (+x), down, right (-x). If all four
    /// directions are blocked, the element does not move.
    /// </summary>
    public void Step(int active)
    {
        Vector3 forward = transform.TransformDirection(Vector3.up) * 1f;
       
        Vector3 forward_left = transform.TransformDirection(Vector3.right) * 1f;
        
        Vector3 forward_duwn = transform.TransformDirection(-Vector3.up) * 1f;
       
        Vector3 forward_right = transform.TransformDirection(-Vector3.right) * 1f;
        
        
        // A hit at exactly 2 units counts as blocked. A hit farther than 2 units, or no hit at
        // all, leaves the flag true.
        if (Physics.Raycast(transform.position, forward, out hit))
        {
            Debug.Log(hit.collider.name);
            theDistance = hit.distance;
            if (hit.distance <= 2)
            {
                up = false;



            }
        }
        if (Physics.Raycast(transform.position, forward_left, out hit))
        {
           

            theDistance_left = hit.distance;
            Debug.Log(hit.collider.name);
            if (hit.distance <= 2)
            {
                left = false;



            }
        }
        if (Physics.Raycast(transform.position, forward_duwn, out hit))
        {
           

            theDistance_duwn = hit.distance;
            Debug.Log(hit.collider.name);
            if (hit.distance <= 2)
            {
                duwn = false;


            }
        }
        if (Physics.Raycast(transform.position, forward_right, out hit))
        {
            

            theDistance_right = hit.distance;
            Debug.Log(hit.collider.name);
            if (hit.distance <= 2)
            {
                right = false;


            }
        }
        // Example: a blocker 1.5 units above clears up, so with left still open the element moves
        // from (0,0) to (100,0).
        if (up)
        {
         


            m_RectTransform = gameObject.GetComponent<RectTransform>();

            m_RectTransform.anchoredPosition = new Vector2(m_RectTransform.anchoredPosition.x, m_RectTransform.anchoredPosition.y + 100f);
        }
        else if (left)
        {
            m_RectTransform = gameObject.GetComponent<RectTransform>();

            m_RectTransform.anchoredPosition = new Vector2(m_RectTransform.anchoredPosition.x + 100f, m_RectTransform.anchoredPosition.y);
        }
        else if (duwn)
        {
          

            m_RectTransform = gameObject.GetComponent<RectTransform>();

            m_RectTransform.anchoredPosition = new Vector2(m_RectTransform.anchoredPosition.x, m_RectTransform.anchoredPosition.y - 100f);
        }
        else if (right)
        {
            m_RectTransform = gameObject.GetComponent<RectTransform>();

            m_RectTransform.anchoredPosition = new Vector2(m_RectTransform.anchoredPosition.x - 100f, m_RectTransform.anchoredPosition.y);
        }


        // Step only ever clears flags, so without this reset a direction blocked once would stay
        // closed on every later call.
        up = true;
        left = true;
        duwn = true;
        right = true;

    }

}
