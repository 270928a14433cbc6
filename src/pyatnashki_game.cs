/*
 * Walks a UI element through a four-move loop and backs out of any move that runs it into a
 * trigger tagged "pt". Step7 and Step8 each store a step number from 1 to 4 and shift the
 * RectTransform: 1 moves up 100, 2 right 150, 3 down 100 and 4 left 150. OnTriggerEnter reads the
 * stored number, undoes that step's shift and calls the same Step method with the next number, so
 * a blocked element tries the next direction. When all four moves were undone, the counter goes to
 * 0 and the element ends where it started.
 */
using UnityEngine;
using UnityEngine.UI;

public class pyatnashki_game : MonoBehaviour
{
    private  RectTransform m_RectTransform;
    /// <summary>
    /// Current step of each loop. At 0, OnTriggerEnter does nothing for that loop.
    /// </summary>
    public int steps8;
    public int steps7;
    public int activiti;
    public float x;
    public float y;
    


    private int intelligence = 5;

    void OnTriggerExit(Collider theCollision)
    {

        // Leaving a "pt" trigger only logs and changes no position or step state.
        if (theCollision.GetComponent<Collider>().tag == "pt")
        {
            Debug.Log("OUT");
        }
    }

    void OnTriggerEnter(Collider theCollision)
    {
        
        // steps7 is checked first, so the steps8 branches run only while steps7 is outside 1 to 4.
        if (theCollision.GetComponent<Collider>().tag == "pt")
        {
            // Each branch reverses exactly the shift its Step7 case applied, then moves on to the
            // next step. Example: with steps7 at 2 the element had moved +150 in x, so here it
            // moves -150 and Step7(3) then moves it down 100.
            if (steps7 == 1)
            {
                Debug.Log("oUp none");
                m_RectTransform = gameObject.GetComponent<RectTransform>();
                m_RectTransform.anchoredPosition = new Vector2(m_RectTransform.anchoredPosition.x, m_RectTransform.anchoredPosition.y - 100f);
                Step7(2);
            }
           
            else if (steps7 == 2)
            {
                Debug.Log("right none");
                m_RectTransform = gameObject.GetComponent<RectTransform>();
                m_RectTransform.anchoredPosition = new Vector2(m_RectTransform.anchoredPosition.x - 150f, m_RectTransform.anchoredPosition.y);
                Step7(3);
            }

            else if (steps7 == 3)
            {
                Debug.Log("duwn none");
                m_RectTransform = gameObject.GetComponent<RectTransform>();
                m_RectTransform.anchoredPosition = new Vector2(m_RectTransform.anchoredPosition.x, m_RectTransform.anchoredPosition.y + 100f);
               Step7(4);
            }

            else if (steps7 == 4)
            {
                Debug.Log("left none");
                m_RectTransform = gameObject.GetComponent<RectTransform>();
                m_RectTransform.anchoredPosition = new Vector2(m_RectTransform.anchoredPosition.x + 150f, m_RectTransform.anchoredPosition.y);
                // The counter is reset without calling Step7, so no further move happens and later
                // trigger entries fall through to the steps8 checks.
                steps7 = 0;
            }
            else if (steps8 == 1)
             {
                    Debug.Log("oUp none");
                    m_RectTransform = gameObject.GetComponent<RectTransform>();
                    m_RectTransform.anchoredPosition = new Vector2(m_RectTransform.anchoredPosition.x, m_RectTransform.anchoredPosition.y -  100f);
                Step8(2);
            }
           
                else if (steps8 == 2)
                {
                    Debug.Log("right none");
                    m_RectTransform = gameObject.GetComponent<RectTransform>();
                    m_RectTransform.anchoredPosition = new Vector2(m_RectTransform.anchoredPosition.x - 150f, m_RectTransform.anchoredPosition.y);
                Step8(3);
            }

                else if (steps8 == 3)
                {
                    Debug.Log("duwn none");
                    m_RectTransform = gameObject.GetComponent<RectTransform>();
                    m_RectTransform.anchoredPosition = new Vector2(m_RectTransform.anchoredPosition.x, m_RectTransform.anchoredPosition.y + 100f);
                Step8(4);
            }

                else if (steps8 == 4)
                {
                    Debug.Log("left none");
                    m_RectTransform = gameObject.GetComponent<RectTransform>();
                    m_RectTransform.anchoredPosition = new Vector2(m_RectTransform.anchoredPosition.x + 150f, m_RectTransform.anchoredPosition.y);
                    steps8 = 0;
                }
            
        }
     

    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Stores active in both activiti and steps7, then applies that step's shift. A value outside 1
    /// to 4 is stored but moves nothing, and OnTriggerEnter ignores it. A move that hits no trigger
    /// leaves steps7 unchanged, so a later entry into a "pt" trigger still undoes that move and
    /// advances.
    /// </summary>
    public void Step7(int active)
    {
        activiti = active;
        steps7 = active;
        if (steps7 == 1)
        {
            m_RectTransform = gameObject.GetComponent<RectTransform>();

            m_RectTransform.anchoredPosition = new Vector2(m_RectTransform.anchoredPosition.x, m_RectTransform.anchoredPosition.y + 100f);
        }
        else if (steps7 == 2)
        {
            m_RectTransform = gameObject.GetComponent<RectTransform>();

            m_RectTransform.anchoredPosition = new Vector2(m_RectTransform.anchoredPosition.x + 150f, m_RectTransform.anchoredPosition.y);
        }
        else if (steps7 == 3)
        {
            m_RectTransform = gameObject.GetComponent<RectTransform>();

            m_RectTransform.anchoredPosition = new Vector2(m_RectTransform.anchoredPosition.x, m_RectTransform.anchoredPosition.y - 100f);
        }
        else if (steps7 == 4)
        {
            m_RectTransform = gameObject.GetComponent<RectTransform>();

            m_RectTransform.anchoredPosition = new Vector2(m_RectTransform.anchoredPosition.x - 150f, m_RectTransform.anchoredPosition.y);
        }
    }

    /// <summary>
    /// Runs the same sequence as Step7 but on steps8. It shares activiti with Step7, so activiti
    /// holds the value from whichever of the two ran last.
    /// </summary>
    public void Step8(int active)
    {
        activiti = active;
        steps8 = active;
        if ( steps8 == 1)
        {
            m_RectTransform = gameObject.GetComponent<RectTransform>();

            m_RectTransform.anchoredPosition = new Vector2(m_RectTransform.anchoredPosition.x, m_RectTransform.anchoredPosition.y + 100f);
        }
        else if ( steps8 == 2)
        {
            m_RectTransform = gameObject.GetComponent<RectTransform>();

            m_RectTransform.anchoredPosition = new Vector2(m_RectTransform.anchoredPosition.x + 150f, m_RectTransform.anchoredPosition.y);
        }
        else if (steps8 == 3)
        {
            m_RectTransform = gameObject.GetComponent<RectTransform>();

            m_RectTransform.anchoredPosition = new Vector2(m_RectTransform.anchoredPosition.x, m_RectTransform.anchoredPosition.y - 100f);
        }
        else if (steps8 == 4)
        {
            m_RectTransform = gameObject.GetComponent<RectTransform>();

            m_RectTransform.anchoredPosition = new Vector2(m_RectTransform.anchoredPosition.x - 150f, m_RectTransform.anchoredPosition.y);
        }
    }




}
