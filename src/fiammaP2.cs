using UnityEngine;

/// <summary>
/// A flame that goes out when the player waters it while standing inside.
/// </summary>
public class fiammaP2 : MonoBehaviour
{
    public Animator myAnim;
    public PlayerHand hand;
    public bool Alive;
    // Start is called before the first frame update
    void Start()
    {
        myAnim = GetComponent<Animator>();
        hand = FindObjectOfType<PlayerHand>();
        Alive = true;
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    private void OnTriggerStay(Collider other)
    {
        // Both conditions must hold in the same physics step; watering from outside does nothing.
        if (other.gameObject.CompareTag("Player") && hand.isWatering)
        {
            myAnim.SetBool("water", true);
            // Alive false is what Plat1 waits for on both flames.
            Alive = false;

        }
    }
}
