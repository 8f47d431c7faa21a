/*
 * Reports whether this object's box collider is within 0.1 units above anything on the ground
 * layers; charControler checks it before jumping.
 */
using UnityEngine;

public class onChar : MonoBehaviour
{
    private BoxCollider2D bC;
    [SerializeField]
    private LayerMask pLayerMask;
    // Start is called before the first frame update
    void Start()
    {
        bC = GetComponent<BoxCollider2D>();
    }

    public bool isGrounded()
    {
        RaycastHit2D raycastHit = Physics2D.BoxCast(bC.bounds.center, bC.bounds.size, 0f, Vector2.down, 0.1f, pLayerMask);
        return raycastHit.collider != null;
    }
}
