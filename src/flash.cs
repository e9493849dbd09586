using UnityEngine;

/// <summary>
/// Drives the screen flash animation from CameraMagager.Flash.
/// </summary>
public class flash : MonoBehaviour
{
    public Animator myanim;
    public CameraMagager cameraman;
    public bool returnAnim;
    public float timerF;
    // Start is called before the first frame update
    void Start()
    {
        returnAnim = false;
        myanim = GetComponent<Animator>();
        cameraman = FindObjectOfType<CameraMagager>();
    }

    // Update is called once per frame
    void Update()
    {
        // Restarts returnAnim every frame while Flash is on.
        if(cameraman.Flash)
        {
            myanim.SetBool("Flash", true);
            returnAnim = true;
        }

        if(returnAnim)
        {
            timerF += Time.deltaTime;
            // The animation stays on for 2 seconds, and for as long as Flash is on.
            if(timerF >= 2 && !cameraman.Flash)
            {
                myanim.SetBool("Flash", false);
                returnAnim = false;
                timerF = 0;
            }
        }

        
    }
}
