/*
 * On the first Player trigger, a coroutine turns the object 90 degrees about Z over duration
 * seconds. At the same time it slides the object one unit left and to y 0.5. It then shows the
 * optional message and loads the Menu scene five seconds later.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class SmoothRotateAndMoveOnPlayerTrigger : MonoBehaviour
{
    public float duration = 0.5f;
    private bool hasMoved = false;

    [SerializeField]
    private GameObject mensagemUI; // Arrasta no inspector o objeto UI da mensagem

    void OnTriggerEnter2D(Collider2D other)
    {
        if (!hasMoved && other.CompareTag("Player"))
        {
            StartCoroutine(RotateAndMove());
        }
    }

    private IEnumerator RotateAndMove()
    {
        // The coroutine runs synchronously up to its first yield, so a second trigger in the same
        // frame is already blocked.
        hasMoved = true;

        float elapsed = 0f;

        Quaternion startRot = transform.rotation;
        Quaternion endRot = startRot * Quaternion.Euler(0f, 0f, 90f);

        Vector3 startPos = transform.position;
        Vector3 endPos = new Vector3(startPos.x - 1f, 0.5f, startPos.z);

        while (elapsed < duration)
        {
            float t = elapsed / duration;

            transform.rotation = Quaternion.Slerp(startRot, endRot, t);
            transform.position = Vector3.Lerp(startPos, endPos, t);

            elapsed += Time.deltaTime;
            yield return null;
        }

        // The loop exits before t reaches 1, so the exact end pose is set here.
        transform.rotation = endRot;
        transform.position = endPos;

        // Ativa a mensagem de UI
        if (mensagemUI != null)
        {
            mensagemUI.SetActive(true);
        }

        // Espera 5 segundos antes de mudar a cena
        yield return new WaitForSeconds(5f);

        SceneManager.LoadScene("Menu");
    }
}
