/*
 * Moves any collider tagged Player that enters this trigger to the destination's position, if a
 * destination is assigned.
 */
using UnityEngine;

public class Respawn : MonoBehaviour
{
    [SerializeField] 
    private Transform teleportDestination;

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Player") && teleportDestination != null)
        {
            other.transform.position = teleportDestination.position;
        }
    }
}
