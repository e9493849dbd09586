/*
 * Runs the level-1 platform logic. Once both fiammaP1 and fiammaP2 report not Alive, Clean is
 * latched, and 3 seconds later Rami's go flag is set. Walking into its trigger marks the player
 * busy, sets PiattaForma1.fix and cuts to camera1; PiattaForma1 then animates and sets the hand's
 * P1Clean. moveOn then keeps this object's box collider at zero size. Separately, after
 * GameManager2 has shown its first cut with the player inside, PiattaR is swapped for PiattaF
 * after 2 seconds.
 */
using UnityEngine;

public class Plat1 : MonoBehaviour
{
    public bool Clean;
    public fiammaP1 fiamma1;
    public fiammaP2 fiamma2;
    public float timer;
    public float timerL;
    public Rami rami;
    public PiattaForma1 Piatt1;

    public PlayerController thePlayer;
    public bool fixDone;
    public bool moveOn;
    public BoxCollider myBx;
    public CameraMagager myCam;
    public GameManager2 gamemana2;
   

    public GameObject PiattaR;
    public GameObject PiattaF;
    public bool goodBye;

    // Start is called before the first frame update
    void Start()
    {
        goodBye = false;
        gamemana2 = FindObjectOfType<GameManager2>();
        myCam = FindObjectOfType<CameraMagager>();
        myBx = GetComponent<BoxCollider>();
        moveOn = false;
        fixDone = false;
        Clean = false;
        fiamma1 = FindObjectOfType<fiammaP1>();
        fiamma2 = FindObjectOfType<fiammaP2>();
        rami = FindObjectOfType<Rami>();
        Piatt1 = FindObjectOfType<PiattaForma1>();
        thePlayer = FindObjectOfType<PlayerController>();
        timer = 0;
    }

    // Update is called once per frame
    void Update()
    {
        // Each FindObjectOfType in Start picks one flame, so only those two Alive flags decide
        // Clean.
        if(!fiamma1.Alive && !fiamma2.Alive)
        {
            Clean = true;
        }

        if(Clean)
        {
            timer += Time.deltaTime;
            // timer keeps running, so go is set again every frame after 3 seconds; setting the
            // same bool again changes nothing.
            if(timer >3)
            {
                rami.go =true;
            }
        }

        if(moveOn)
        {
            // Once the player has triggered the fix, the box collider is shrunk to zero size every
            // frame from then on.
            myBx.size = Vector3.zero;
        }

        // goodBye makes the swap happen once. timerL only advances while all three conditions hold
        // and is reset when the swap fires.
        if(gamemana2.show1 && !goodBye && gamemana2.PlayerIn)
        {
            timerL += Time.deltaTime;
            if(timerL >=2)
            {
                PiattaR.SetActive(false);
                PiattaF.SetActive(true);
                goodBye = true;
                timerL = 0;
            }
        }
    }
    private void OnTriggerEnter(Collider other)
    {
        
        // busy set here is cleared by PlayerController.LateUpdate after just over 4 seconds.
        if (other.gameObject.CompareTag("Player")&& !fixDone)
        {
            thePlayer.busy = true;
            Piatt1.fix = true;
            moveOn = true;
            myCam.swapCam1();
        }
    }
}
