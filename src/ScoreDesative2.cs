using UnityEngine;

public class ScoreDesative2 : MonoBehaviour
{
    public int pontos = 0;
    public GameObject[] objectsToDeactivate;

    void OnTriggerEnter2D(Collider2D other)
    {
        // Counts objects tagged Score, unlike ScoreDesative, which uses the Ponto tag.
        if (other.CompareTag("Score"))
        {
            pontos++;

            // Destroi o objeto coletado, se quiser remover o item coletado
            Destroy(other.gameObject);

            Debug.Log("Pontuação: " + pontos);

            // Quando chegar a 5 pontos, desativa os objetos da lista
            if (pontos == 5)
            {
                foreach (GameObject obj in objectsToDeactivate)
                {
                    obj.SetActive(false);
                }
            }
        }
    }
}
