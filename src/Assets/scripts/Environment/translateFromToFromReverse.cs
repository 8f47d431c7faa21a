/*
 * Bobs the object endlessly between its starting height and 10 units below, at 30 units per
 * second, reversing at each limit.
 */
using UnityEngine;

public class translateFromToFromReverse : MonoBehaviour
{

    private float FirstPostionY;
    private float SecondPostionY;
    private float speed;
    private bool up;

    void Awake()
    {
        FirstPostionY = this.gameObject.transform.position.y;
        SecondPostionY = FirstPostionY - 10;
        speed = 30;
        up = true;
    }

    // Update is called once per frame
    void Update()
    {
        // On the first frame the object sits exactly at the top, so it starts moving down even
        // though Awake sets up to true.
        if (this.gameObject.transform.position.y >= FirstPostionY)
        {
            up = false;
        }
        if (this.gameObject.transform.position.y <= SecondPostionY)
        {
            up = true;
        }

        if (up == true)
        {
            this.gameObject.transform.Translate(Vector2.up * speed * Time.deltaTime);
        }
        else
        {
            this.gameObject.transform.Translate(-Vector2.up * speed * Time.deltaTime);
        }
    }
}
