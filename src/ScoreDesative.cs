/*
 * Counts collected Ponto-tagged objects, destroying each one, and deactivates every listed object
 * when the count reaches exactly five.
 */
using UnityEngine;

public class ScoreDesative : MonoBehaviour
{
    public int score = 0;
    public GameObject[] objectsToDeactivate;
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Ponto"))
        {
            score++;
            Destroy(other.gameObject);

            Debug.Log("Pontuação: " + score);

            // The equality holds only once, so later pickups past five skip this.
            if (score == 5)
            {
                foreach (GameObject obj in objectsToDeactivate)
                {
                    obj.SetActive(false);
                }
            }
        }
    }
}
