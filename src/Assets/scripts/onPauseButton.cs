/*
 * Flags pausing when the pointer enters this object's collider.
 */
using UnityEngine;

public class onPauseButton : MonoBehaviour
{
    public bool pausing = false;
    private void OnMouseEnter()
    {
        pausing = true;
    }
}
