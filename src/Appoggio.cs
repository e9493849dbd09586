using UnityEngine;

/// <summary>
/// Spawns appoggioNext at spawn once, on the first Player entry.
/// </summary>
public class Appoggio : MonoBehaviour
{
    public GameObject appoggioNext;
    public bool iDid;
    public Transform spawn;
    // Start is called before the first frame update
    void Start()
    {
        iDid = false;
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    private void OnTriggerEnter(Collider other)
    {
        
        // iDid keeps this to a single spawn per object, so repeated entries add nothing.
        if (other.gameObject.CompareTag("Player")&&!iDid)
        {
            Instantiate (appoggioNext, spawn.transform.position, spawn.transform.rotation);
            iDid = true;
        }
    }
    private void OnTriggerStay(Collider other)
    {
        
        // Staying against an object tagged Home also sets iDid, which stops the later spawn.
        if (other.gameObject.CompareTag("Home"))
        {
            iDid = true;
        }
    }
}
