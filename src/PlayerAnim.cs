/*
 * Sets the Animator's isRunning and isJumping flags every frame from the input manager's movement
 * axis and the ground check.
 */
using UnityEngine;

public class PlayerAnim : MonoBehaviour
{
    Animator animator;
    IsGroundedChecker groundedChecker;

    void Awake()
    {
        animator = GetComponent<Animator>();
        groundedChecker = GetComponent<IsGroundedChecker>();
    }

    // Update is called once per frame
    void Update()
    {
        var isRunning = GameManager.Instance.InputManager.Movement != 0;
        animator.SetBool("isRunning", isRunning);

        // Any frame off the ground counts as jumping, including falls.
        var isJumping = !groundedChecker.IsGrounded();
        animator.SetBool("isJumping", isJumping);
    }
}
