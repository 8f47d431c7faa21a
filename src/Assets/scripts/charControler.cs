/*
 * Makes the character jump on a touch or a Space press, checked on each physics step, but only
 * while the character's onChar reports ground contact.
 */
using UnityEngine;

public class charControler : MonoBehaviour
{
    [SerializeField]
    private GameObject pauseButton;
    [SerializeField]
    private float jumpHeight;
    [SerializeField]
    private int rotationSpeed;
    

        

    //Private references
    private GameObject charChar;
    private Rigidbody2D rb;
    loadMapChar loader;
    bool rotate;
    int rotation;

    //Initialization
    void Start()
    {
        loader = GetComponent<loadMapChar>();
        charChar = loader.charChar;

        rb = charChar.GetComponent<Rigidbody2D>();

    }

    private void FixedUpdate()
    {
        //Jump If player clicked jump button and the player is on the ground
        if ((Input.touchCount > 0) || (Input.GetKey(KeyCode.Space)))
        {
            if (rb.GetComponent<onChar>().isGrounded())
            {
                // Replaces the whole velocity, so horizontal speed is set to zero at the start of
                // each jump.
                rb.velocity = Vector2.up * jumpHeight;
            }
        }
    }
}
