/*
 * Coordinates two level-3 cutscenes. On the first entry into its trigger, it sets busy, cuts to
 * camera2 with a flash and sets show2; GameManager2 uses show2 to start its cleanup timer. Once
 * interruttore reports clean, Update sets busy, cuts to camera3 with a flash, and x seconds later
 * hides plat3disable1 and plat3disable2 and shows plat3fix.
 */
using UnityEngine;

public class Gamemanager3 : MonoBehaviour
{
    public bool Clean;
    public CameraMagager myCam;
    public PlayerController thePlayer;
    public bool show2;
    public bool show3;
    public interruttore switcher;
    public GameObject plat3disable1;
    public GameObject plat3disable2;
    public GameObject plat3fix;
    float timer;
    public float x;
    // Start is called before the first frame update
    void Start()
    {
        // FindObjectOfType returns a single interruttore, and only that one's clean flag is
        // watched.
        switcher = FindObjectOfType<interruttore>();
        myCam = FindObjectOfType<CameraMagager>();
        thePlayer = FindObjectOfType<PlayerController>();
        show3 = false;
    }

    // Update is called once per frame
    void Update()
    {
        // show3 makes this cut happen once; the player's busy flag is cleared by PlayerController
        // after about 4 seconds.
        if (switcher.clean && !show3)
        {
            thePlayer.busy = true;
            myCam.swapCam3();
            myCam.FlashLight();
            show3 = true;
        }

        if (show3)
        {
            timer += Time.deltaTime;
            // timer is not reset, so after x seconds these SetActive calls run every frame.
            if(timer >=x)
            {
                plat3disable1.SetActive(false);
                plat3disable2.SetActive(false);
                plat3fix.SetActive(true);
            }
        }
        
    }
    private void OnTriggerEnter(Collider other)
    {

        if (other.gameObject.CompareTag("Player") && !show2)
        {
            thePlayer.busy = true;
            myCam.swapCam2();
            myCam.FlashLight();
            show2 = true;
        }
    }
}
