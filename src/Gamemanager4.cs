using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Loads FIX x seconds after all three windows are open.
/// </summary>
public class Gamemanager4 : MonoBehaviour
{
    public Finestra f1;
    public Finestra f2;
    public Finestra f3;
    public bool done;
    public CameraMagager cam;
    public float timer;
    public float x;
    // Start is called before the first frame update
    void Start()
    {
        cam = FindObjectOfType<CameraMagager>();
        timer = 0;
    }

    // Update is called once per frame
    void Update()
    {
        // The timer runs only while all three are Done, which stays true.
        if(f1.Done && f2.Done && f3.Done)
        {
            timer += Time.deltaTime;
            // Re-flashes every frame, keeping the flash on until the scene loads.
            cam.FlashLight();
            if (timer >= x)
            {
                SceneManager.LoadScene("FIX");
            }
        }
    }
}
