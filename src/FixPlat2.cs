using UnityEngine;

/// <summary>
/// A component with no behaviour; Start and Update do nothing.
/// </summary>
public class FixPlat2 : MonoBehaviour
{
    // Start is called before the first frame update
    public void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
