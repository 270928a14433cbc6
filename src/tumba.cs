/*
 * Checks a five-digit code entered one digit at a time and shows the key object once the sequence
 * 3,2,1,1,2 is complete. take_key then adds this object's item to the inventory and destroys the
 * object. Progress is kept in put, numbs and the flags one to four, and a wrong digit at any step
 * resets all of them.
 */
using UnityEngine;

public class tumba : MonoBehaviour
{
    public int put;
    public int[] numbs;

    public bool one,two,three,four,five;

    public GameObject key;
    public InventoryControl inventoryControl;

    public void numbers(int numb)
    {

        // numbs needs at least five slots, because indices 0 to 4 are read below; put stays
        // between 0 and 4 here because it is reset once it reaches 5.
        numbs[put] = numb; put++;

        if (numbs[0] == 3 && numbs[1] == 2 && numbs[2] == 1 && numbs[3] == 1 && numbs[4] == 2)
        {
            Debug.Log("OK"); key.SetActive(true);
        }

        // && binds tighter than ||, so each test means "this digit matches at this turn, or it
        // already matched": entering 3 then 2 sets one and then two, while entering 3 then 5
        // resets everything.
        if (numbs[0] == 3 && put == 1 || one)
        {
            one = true;
            if (numbs[1] == 2 && put == 2 || two)
            {
                two = true;
                if (numbs[2] == 1 && put == 3 || three)
                {
                    three = true;
                    if (numbs[3] == 1 && put == 4 || four)
                    {
                        four = true;
                        if (numbs[4] == 2 && put == 5 || five)
                        {
                            Debug.Log("OKIII");
                        }
                        
                        else if (put == 5) { numbs[0] = 0; numbs[1] = 0; numbs[2] = 0; numbs[3] = 0; numbs[4] = 0; one = false; two = false; three = false; four = false; five = false; put = 0; }


                    }
                    else if(put == 4) { numbs[0] = 0; numbs[1] = 0; numbs[2] = 0; numbs[3] = 0; numbs[4] = 0; one = false; two = false; three = false; four = false; five = false; put = 0; }


                }
                else if(put == 3) { numbs[0] = 0; numbs[1] = 0; numbs[2] = 0; numbs[3] = 0; numbs[4] = 0; one = false; two = false; three = false; four = false; five = false; put = 0; }


            }
            else if(put == 2) { numbs[0] = 0; numbs[1] = 0; numbs[2] = 0; numbs[3] = 0; numbs[4] = 0; one = false; two = false; three = false; four = false; five = false; put = 0; }


        }
        else { numbs[0] = 0; numbs[1] = 0; numbs[2] = 0; numbs[3] = 0; numbs[4] = 0; one = false; two = false; three = false; four = false; five = false; put = 0; }

        // Every fifth entry clears the state, including a successful one, so the key stays shown
        // but input starts over.
        if (put == 5) { numbs[0] = 0; numbs[1] = 0; numbs[2] = 0; numbs[3] = 0; numbs[4] = 0; one = false; two = false; three = false; four = false; five = false; put = 0; }

    }

    public void take_key()
    {

        ItemTypes item = gameObject.GetComponent<ItemTypes>();

        inventoryControl.AddInventoryItem(item.itemType,item.combineItem,item.resultItem);

        // The item fields are passed to the inventory before this object is destroyed.
        Destroy(gameObject); 

    }

}
