using UnityEngine;

/// <summary>
/// Releases the cursor, for menu scenes.
/// </summary>
public class MuoseUp : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        Cursor.lockState = CursorLockMode.Confined;
        // The second assignment wins, so the cursor ends up unlocked.
        Cursor.lockState = CursorLockMode.None;
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
