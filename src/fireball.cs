using UnityEngine;

/// <summary>
/// Flies at the player's position as of spawn time, not after.
/// </summary>
public class fireball : MonoBehaviour
{
    public Transform thePlayer;
    public Rigidbody myrb;
    public float speed;
    public interruttore inter;
    // Start is called before the first frame update
    void Start()
    {
        inter = FindObjectOfType<interruttore>();
        myrb = GetComponent<Rigidbody>();
        thePlayer = FindObjectOfType<PlayerController>().transform;
        // Aims once in Start; the flight path never changes after that.
        transform.LookAt(thePlayer);
    }

    // Update is called once per frame
    void Update()
    {
        // Velocity is reset every frame, so speed stays constant against drag.
        myrb.velocity = transform.forward * speed;
        // Flipping the switch removes every live fireball.
        if(inter.clean)
        {
            Destroy(gameObject);
        }
    }
}
