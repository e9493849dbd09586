/*
 * Lets the player carry this object. While a "Player"-tagged collider is inside its trigger,
 * holding E starts dragging. From then on the object's position is set to the player's Dragger
 * transform every frame until R is held. The trigger callbacks only track whether the player is
 * inside.
 */
using UnityEngine;

public class CubiDrag : MonoBehaviour
{
    public bool playerHere;
    public bool dragging;
    public Rigidbody rb;
    public Transform ThePlayerDragger;

    public bool Y;
    public bool M;
    public bool A;
    // Start is called before the first frame update
    void Start()
    {
        // Needs a PlayerController in the scene at Start; its Dragger transform is the carry point
        // the object follows.
        ThePlayerDragger = FindObjectOfType<PlayerController>().Dragger;
        rb = GetComponent<Rigidbody>();
        dragging = false;
    }

    // Update is called once per frame
    void Update()
    {
        // Once dragging, this check no longer matters, so leaving the trigger does not drop the
        // object.
        if (playerHere && !dragging && Input.GetKey(KeyCode.E))
        {
            dragging = true;
        }

        if (dragging)
        {
            gameObject.transform.position = ThePlayerDragger.transform.position;
            // On release the object simply stays where the dragger last put it.
            if (Input.GetKey(KeyCode.R))
            {
                gameObject.transform.position = gameObject.transform.position;
                dragging = false;
            }
        }

    }
    private void OnTriggerEnter(Collider other)
    {

        if (other.gameObject.CompareTag("Player"))
        {
            playerHere = true;
        }
    }
    private void OnTriggerExit(Collider other)
    {

        if (other.gameObject.CompareTag("Player"))
        {
            playerHere = false;
        }
    }

}
