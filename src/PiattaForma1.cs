using UnityEngine;

/// <summary>
/// Platform 1's repair, started by Plat1 through fix.
/// </summary>
public class PiattaForma1 : MonoBehaviour
{
    public Animator myanim;
    public bool fix;
    public PlayerHand hand;
    // Start is called before the first frame update
    void Start()
    {
        hand = FindObjectOfType<PlayerHand>();
        myanim = GetComponent<Animator>();
        fix = false;
        
    }

    // Update is called once per frame
    void Update()
    {
        if(fix)
        {
            myanim.SetBool("fix", true);
            // P1Clean hides the water the player carries.
            hand.P1Clean = true;
        }
    }
}
