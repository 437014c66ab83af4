using UnityEngine;

public class GameManager : MonoBehaviour
{
   public static GameManager Instance;
   public InputManager InputManager { get; set; }

    void Awake()
    { 
        // A second manager destroys its own object and stops, so the first stays Instance.
        if (Instance != null)
        {
            Destroy(gameObject);   
            return;
        }

        Instance = this;
        InputManager = new InputManager();

    }

    void OnDestroy()
    {
        InputManager?.Disable();
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
