/*
 * Moves the player along X each frame from GameManager's input axis and faces it by setting the X
 * scale to -1 or 1. It adds upward velocity when the jump event fires while grounded. Jump is
 * subscribed in Start and unsubscribed in OnDestroy.
 */
using UnityEngine;

public class PlayerBehavior : MonoBehaviour
{
    Rigidbody2D rb;
    IsGroundedChecker isGroundedChecker;
    float moveDirection;

    void Awake()
    {
        rb = GetComponent<Rigidbody2D>();
        isGroundedChecker = GetComponent<IsGroundedChecker>();

    }

    void Start()
    {
        // Subscribed in Start so GameManager.Instance, assigned in Awake, already exists.
        GameManager.Instance.InputManager.OnJump += Jump;
    }

    void OnDestroy()
    {
        GameManager.Instance.InputManager.OnJump -= Jump;
    }

    // Update is called once per frame
    void Update()
    {
        MovePlayer();
        FlipSpriteAccordingToMoveDirection();
    }

    void MovePlayer()
    {
        moveDirection = GameManager.Instance.InputManager.Movement;

        // Speed is 3 units per second times the axis; for example, axis 1 over 0.02 s moves 0.06.
        transform.Translate(moveDirection * Time.deltaTime * 3f, 0, 0);
    }

    void FlipSpriteAccordingToMoveDirection()
    {
        // A zero axis leaves the scale unchanged, so the player keeps facing its last direction.
        if (moveDirection < 0)
        {
            transform.localScale = new Vector3(-1, 1, 1);
        }
        else if (moveDirection > 0)
        {
            transform.localScale = new Vector3(1, 1, 1);
        }
    }



    void Jump()
    {
        if (!isGroundedChecker.IsGrounded()) return;

        rb.linearVelocity += Vector2.up * 4f;
    }
    
}
