/*
 * Coordinates level 2. The first time the player enters its trigger, the player is marked busy,
 * the view cuts to camera1 with a flash, and show1 and PlayerIn are set for Plat1 to read. Update
 * latches Clean once A, M and Y all report clean, then cuts to camera2 once; DestroyPlat2 and
 * FixPlatform2 react to Clean. When Gamemanager3.show2 is set, it waits x seconds, then hides the
 * five plat2Disable objects and shows cleanlvl2.
 */
using UnityEngine;

public class GameManager2 : MonoBehaviour
{
    public bool Clean;
    public float timer;
    public float x;
    public PlayerController thePlayer;
    public bool show1;
    public bool ididF1;
    public bool PlayerIn;
    
    public UnlockerLettere A;
    public UnlockerLettere M;
    public UnlockerLettere Y;
    public bool iShow2;
    public CameraMagager myCam;
    public Gamemanager3 gm3;
    public GameObject plat2Disable;
    public GameObject plat2Disable2;
    public GameObject plat2Disable3;
    public GameObject plat2Disable4;
    public GameObject plat2Disable5;
    public GameObject cleanlvl2;
    // Start is called before the first frame update
    void Start()
    {
        gm3 = FindObjectOfType<Gamemanager3>();
        iShow2 = false;
        PlayerIn = false;
        ididF1 = false;
        show1 = false;
        myCam = FindObjectOfType<CameraMagager>();
        thePlayer = FindObjectOfType<PlayerController>();
        Clean = false;
    }

    // Update is called once per frame
    void Update()
    {
        // Clean is never set back to false, so once all three are clean it stays true.
        if (A.clean && M.clean && Y.clean)
        {
            Clean = true;
        }
        if (Clean && !iShow2)
        {
            myCam.swapCam2();
            iShow2 = true;
        }
        // timer is never reset, so after x seconds the SetActive calls repeat every frame.
        if (gm3.show2)
        {
            timer += Time.deltaTime;
            if (timer >= x)
            {
                plat2Disable.SetActive(false);
                plat2Disable2.SetActive(false);
                plat2Disable3.SetActive(false);
                plat2Disable4.SetActive(false);
                plat2Disable5.SetActive(false);
                cleanlvl2.SetActive(true);
            }
        }
    }
    private void OnTriggerEnter(Collider other)
    {

        // ididF1 and show1 are set together, so either one blocks a second entry.
        if (other.gameObject.CompareTag("Player") && !ididF1 && !show1)
        {
            thePlayer.busy = true;
            myCam.swapCam1();
            myCam.FlashLight();
            show1 = true;
            ididF1 = true;
            PlayerIn = true;
        }
    }
}
