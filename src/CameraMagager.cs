/*
 * Switches between the main camera and three cutscene cameras, and runs a short flash flag. A
 * swapCam call turns Main off and one cutscene camera on. Update then counts 6 seconds and
 * restores Main with all three cutscene cameras off. FlashLight raises Flash, which Update clears
 * after 2 seconds, and other scripts read Flash directly.
 */
using UnityEngine;

public class CameraMagager : MonoBehaviour
{
    public Camera Main;
    public Camera camera1;
    public Camera camera2;
    public Camera camera3;
    public float swapTimer;
    public bool swap;
    public bool Flash;
    public float flashT;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (swap)
        {
            swapTimer += Time.deltaTime;
            // The swapCam methods do not reset swapTimer, so a second swap during a cut only gets
            // the time left over from the first.
            if (swapTimer >= 6)
            {
                Main.enabled = true;
                swap = false;
                swapTimer = 0;
                camera1.enabled = false;
                camera2.enabled = false;
                camera3.enabled = false;
            }
        }

        // Flash stays true for 2 seconds after the last FlashLight; flash reads it each frame.
        if (Flash)
        {
            flashT += Time.deltaTime;
            if (flashT >= 2)
            {
                flashT = 0;
                Flash = false;
            }
        }
    }

    /// <summary>
    /// Resetting flashT restarts the 2-second window even if Flash was already on.
    /// </summary>
    public void FlashLight()
    {
        Flash = true;
        flashT = 0;
    }

    /// <summary>
    /// Unlike the other two, this turns camera1 on without switching camera2 or camera3 off.
    /// </summary>
    public void swapCam1()
    {
        Main.enabled = false;
        swap = true;
        camera1.enabled = true;
    }
    public void swapCam2()
    {
        Main.enabled = false;
        swap = true;
        camera1.enabled = false;
        camera3.enabled = false;
        camera2.enabled = true;
    }
    public void swapCam3()
    {
        Main.enabled = false;
        swap = true;
        camera1.enabled = false;
        camera2.enabled = false;
        camera3.enabled = true;
    }
}
