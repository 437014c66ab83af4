/*
 * Menu button handlers: one loads the scene named Start, the other quits the application.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MenuInicial : MonoBehaviour
{
    public void Jogar()
    {
        SceneManager.LoadScene("Start"); 
    }

    public void Sair()
    {
        Application.Quit();
        Debug.Log("Jogo encerrado");
    }
}
