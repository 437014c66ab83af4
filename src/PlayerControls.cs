/*
 * Holds one input map with three actions: a movement axis from a 1D composite, where A and the
 * left arrow give the negative side and D and the right arrow the positive, a jump on space and a
 * teleport on T. Enable switches on the whole map, and Disable switches off each action one by
 * one.
 */
using UnityEngine.InputSystem;

// The project's input actions: the Gameplay map with Movement, Jump and Teleporte.
public class PlayerControls
{
    public GameplayActions Gameplay { get; } = new GameplayActions();

    public void Enable()
    {
        Gameplay.Enable();
    }

    public void Disable()
    {
        Gameplay.Movement.Disable();
        Gameplay.Jump.Disable();
        Gameplay.Teleporte.Disable();
    }

    public class GameplayActions
    {
        public InputAction Movement { get; } = new InputAction("Movement");
        public InputAction Jump { get; } = new InputAction("Jump", "<Keyboard>/space");
        public InputAction Teleporte { get; } = new InputAction("Teleporte", "<Keyboard>/t");

        public GameplayActions()
        {
            Movement.AddCompositeBinding("1DAxis")
                .With("Negative", "<Keyboard>/a")
                .With("Negative", "<Keyboard>/leftArrow")
                .With("Positive", "<Keyboard>/d")
                .With("Positive", "<Keyboard>/rightArrow");
        }

        public void Enable()
        {
            Movement.Enable();
            Jump.Enable();
            Teleporte.Enable();
        }
    }
}
