using UnityEngine;

/// <summary>
/// Destroys any Fireball2-tagged object that enters its trigger.
/// </summary>
public class KillFireBold : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    private void OnTriggerEnter(Collider other)
    {

        if (other.gameObject.CompareTag("Fireball2"))
        {
            Destroy(other.gameObject);
        }
    }
}
