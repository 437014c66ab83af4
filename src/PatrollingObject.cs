/*
 * Patrols the object around the point where it started, reversing at startPos.x plus or minus
 * moveDistance and mirroring its sprite at each reversal.
 */
using UnityEngine;

public class PatrollingObject : MonoBehaviour
{
    public float moveSpeed = 2f;
    public float moveDistance = 5f;

    private Vector3 startPos;
    /// <summary>
    /// Starts true, so the first leg goes right; for example, start x 0 and distance 5 give a swing
    /// between 5 and -5.
    /// </summary>
    private bool movingRight = true;
    private SpriteRenderer spriteRenderer;

    void Start()
    {
        startPos = transform.position;
        spriteRenderer = GetComponent<SpriteRenderer>();
    }

    void Update()
    {
        float moveAmount = moveSpeed * Time.deltaTime;

        if (movingRight)
        {
            transform.position += Vector3.right * moveAmount;
            if (transform.position.x >= startPos.x + moveDistance)
            {
                ChangeDirection();
            }
        }
        else
        {
            transform.position += Vector3.left * moveAmount;
            if (transform.position.x <= startPos.x - moveDistance)
            {
                ChangeDirection();
            }
        }
    }

    void ChangeDirection()
    {
        movingRight = !movingRight;

        if (spriteRenderer != null)
        {
            // Toggled rather than set, so the facing depends on the sprite's initial flipX.
            spriteRenderer.flipX = !spriteRenderer.flipX;
        }
    }
}
