/*
 * Cycles a UI Text's colour through red, yellow, green and cyan, changing every half second after
 * a 0.1 s delay.
 */
using UnityEngine;
using UnityEngine.UI;

public class logoColor : MonoBehaviour
{

    public int interval = 1;

    // Start is called before the first frame update
    void Start()
    {
        InvokeRepeating("repeatingColor", 0.1f, 0.5f);
    }
        

    private void repeatingColor()
    {
        // The counter runs 2, 3, 4, 1, 2 and so on; reaching 5 wraps it to 1 before a colour is
        // picked. Starting from 1, the first colour shown is yellow.
        interval++;
        if (interval == 5)
        {
            interval = 1;
        }
        if (interval == 1)
        {
            this.GetComponent<Text>().color = Color.red;
        }
        else if (interval == 2)
        {
            this.GetComponent<Text>().color = Color.yellow;
        }
        else if (interval == 3)
        {
            this.GetComponent<Text>().color = Color.green;
        }
        else if (interval == 4)
        {
            this.GetComponent<Text>().color = Color.cyan;
        }
    }
}
