using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Menu buttons: start the game scene or quit.
/// </summary>
public class Loader : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void LoadGame()
    {
        SceneManager.LoadScene("Gioco");
    }

    public void Exit()
    {
        // Quit has no effect inside the editor.
        Application.Quit();
    }
}
