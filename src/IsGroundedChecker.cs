/*
 * Reports whether an unrotated box of checkerSize, centered on checkerPosition, overlaps any
 * collider on groundLayer, and draws that box in the editor when the object is selected.
 */
using UnityEngine;

public class IsGroundedChecker : MonoBehaviour
{
    [SerializeField]
    Transform checkerPosition;
    
    [SerializeField]
    Vector2 checkerSize;

    [SerializeField]
    LayerMask groundLayer;

    public bool IsGrounded()
    {
        // The found collider converts to true, and null converts to false.
        return Physics2D.OverlapBox(checkerPosition.position, checkerSize, 0, groundLayer);
    }

    void OnDrawGizmosSelected()
    {
        if (checkerPosition == null)
        { 
            return;
        }

        if (IsGrounded())
        {
            Gizmos.color = Color.red;
        }
        else
        {
            Gizmos.color = Color.green;
        }

        Gizmos.DrawWireCube(checkerPosition.position, checkerSize);
    }

}
