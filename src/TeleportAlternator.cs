/*
 * Keeps its own PlayerControls, enabled only while this component is enabled. Each Teleporte
 * action shifts the object teleportDistance along X, alternating right then left, so two presses
 * bring it back to where it was.
 */
using UnityEngine;
using UnityEngine.InputSystem;

public class TeleportAlternator : MonoBehaviour
{
    public float teleportDistance = 5f;
    private bool teleportForward = true;

    private PlayerControls controls;

    private void Awake()
    {
        controls = new PlayerControls();

        // Inscreve a função Teleport ao input de Gameplay.Teleporte
        controls.Gameplay.Teleporte.performed += ctx => Teleport();
    }

    private void OnEnable()
    {
        controls.Enable();
    }

    private void OnDisable()
    {
        controls.Disable();
    }

    private void Teleport()
    {
        float direction = teleportForward ? 1f : -1f;
        transform.position += new Vector3(direction * teleportDistance, 0f, 0f);
        teleportForward = !teleportForward;
    }
}
