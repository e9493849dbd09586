using UnityEngine;

/// <summary>
/// Removes this platform once GameManager2 reports its area clean.
/// </summary>
public class DestroyPlat2 : MonoBehaviour
{
    public GameManager2 gm2;
    // Start is called before the first frame update
    void Start()
    {
        gm2 = FindObjectOfType<GameManager2>();
    }

    // Update is called once per frame
    void Update()
    {
        // Polled each frame, because Clean never goes back to false.
        if (gm2.Clean)
        {
            Destroy(gameObject);
        }
    }
}
