/*
 * Wraps a PlayerControls action set. Movement reads the Gameplay axis whenever it is asked for,
 * and the Jump and Teleporte actions are passed on as plain C# events. The constructor enables
 * Gameplay, and Disable turns the whole set off.
 */
using UnityEngine;
using UnityEngine.InputSystem;

public class InputManager : MonoBehaviour
{
    private PlayerControls playerControls;

   //Propiedade
   public float Movement{ get { return playerControls.Gameplay.Movement.ReadValue<float>(); }}
    
   public event System.Action OnJump;
   public event System.Action OnTeleport;

   public InputManager(){
        playerControls = new PlayerControls();
        // Gameplay is enabled here and disabled when its GameManager is destroyed.
        playerControls.Gameplay.Enable();

        playerControls.Gameplay.Jump.performed += OnJumpPerformed;
        playerControls.Gameplay.Teleporte.performed += OnTeleportPerformed;
   }

    public void Disable()
    {
        playerControls.Disable();
    }

   /// <summary>
   /// An event with no subscribers is null, so it is checked before being invoked.
   /// </summary>
   void OnJumpPerformed(InputAction.CallbackContext context)
    {
        if (OnJump != null)
        {
            OnJump();
        }
    }
    
    void OnTeleportPerformed(InputAction.CallbackContext context)
    {
        if (OnTeleport != null)
        {
            OnTeleport();
        }
    }

   
}
