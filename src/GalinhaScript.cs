/*
 * Moves the object back and forth along X between two fixed world coordinates at moveSpeed units
 * per second. At each limit it reverses and mirrors its sprite to face the new way.
 */
using UnityEngine;

public class GalinhaScript : MonoBehaviour
{
    [SerializeField] private float leftLimitX = -5f;
    [SerializeField] private float rightLimitX = 5f;
    [SerializeField] private float moveSpeed = 2f;

    /// <summary>
    /// Starts false, so the first leg heads left toward leftLimitX.
    /// </summary>
    private bool movingRight = false;
    private SpriteRenderer spriteRenderer;

    void Start()
    {
        spriteRenderer = GetComponent<SpriteRenderer>();
    }

    void Update()
    {
        float moveAmount = moveSpeed * Time.deltaTime;

        if (movingRight)
        {
            transform.position += Vector3.right * moveAmount;
            if (transform.position.x >= rightLimitX)
            {
                ChangeDirection(false);
            }
        }
        else
        {
            transform.position += Vector3.left * moveAmount;
            if (transform.position.x <= leftLimitX)
            {
                ChangeDirection(true);
            }
        }
    }

    void ChangeDirection(bool toRight)
    {
        movingRight = toRight;
        if (spriteRenderer != null)
        {
            // The sprite is flipped exactly while moving right and unflipped while moving left.
            spriteRenderer.flipX = toRight;
        }
    }
}
