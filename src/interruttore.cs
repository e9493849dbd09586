/*
 * Acts as a press switch. While a "Player"-tagged collider is in its trigger, holding E turns the
 * material green and latches clean. fireball, objCucina and Gamemanager3 poll clean to remove
 * fireballs and objects and to start the third cutscene.
 */
using UnityEngine;

public class interruttore : MonoBehaviour
{
    public bool playerHere;
    public bool clean;
    public MeshRenderer myMat;
    // Start is called before the first frame update
    void Start()
    {
        myMat = GetComponent<MeshRenderer>();
        clean = false;
    }

    // Update is called once per frame
    void Update()
    {
        // clean is never cleared, so later presses only repeat the same assignments.
        if(playerHere && Input.GetKey(KeyCode.E))
        {
            // Reading .material gives this renderer its own material instance, so only this object
            // turns green.
            myMat.material.color = Color.green;
            clean = true;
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
