using UnityEngine;

/// <summary>
/// A component with no behaviour.
/// </summary>
public class ParentScript : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
