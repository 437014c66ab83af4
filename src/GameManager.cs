using UnityEngine;

public class GameManager : MonoBehaviour
{
   public static GameManager Instance;
   public InputManager InputManager { get; set; }

    void Awake()
    { 
        // A second manager destroys its own object, but execution still continues and overwrites
        // Instance with itself.
        if (Instance != null)
        {
            Destroy(gameObject);   
        }

        Instance = this;
        InputManager = new InputManager();

    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
