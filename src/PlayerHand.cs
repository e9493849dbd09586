/*
 * Copies the hand's flags onto three objects each frame. water shows while GotWater is set and
 * P1Clean is not; waterParticles shows while isFull is set; waterDrop shows while isWatering is
 * set. PlayerController changes isFull and isWatering, and PiattaForma1 sets P1Clean.
 */
using UnityEngine;

public class PlayerHand : MonoBehaviour
{
    public GameObject water;
    public bool GotWater;
    public GameObject waterParticles;
    public bool isFull;
    public GameObject waterDrop;
    public bool isWatering;

    public bool P1Clean;
    // Start is called before the first frame update
    void Start()
    {
        P1Clean = false;
        water.SetActive(false);
        // The hand starts full, so the first watering needs only GotWater.
        isFull = true;
    }

    // Update is called once per frame
    void Update()
    {
        // Once P1Clean is set, water stays hidden even if GotWater is still true.
        if (GotWater && !P1Clean)
        {
            water.SetActive(true);
        }
        else
        {
            water.SetActive(false);
        }

        if (isFull)
        {
            waterParticles.SetActive(true);
        }
        else
        {
            waterParticles.SetActive(false);
        }

        if (isWatering)
        {
            waterDrop.SetActive(true);
        }
        else
        {
            waterDrop.SetActive(false);
        }
    }
}
