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
            // Shifts X and Y by fixed amounts from the current position; Z is kept.
            Vector3 newPosition = new Vector3(currentPosition.x + teleportDistanceX, currentPosition.y + teleportDistanceY, currentPosition.z);
            playerTransform.position = newPosition;
        }
    }
}
