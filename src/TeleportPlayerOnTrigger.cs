using UnityEngine;

public class TeleportPlayerOnTrigger : MonoBehaviour
{
    [SerializeField]
    private float teleportDistanceX;
    [SerializeField]
    private float teleportDistanceY;
    
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Player"))
        {
            Transform playerTransform = other.transform;
            Vector3 currentPosition = playerTransform.position;
            // Shifts only X by a fixed amount from the current position; Y and Z are kept.
            Vector3 newPosition = new Vector3(currentPosition.x + teleportDistanceX, currentPosition.y, currentPosition.z);
            playerTransform.position = newPosition;
        }
    }
}
