using UnityEngine;

/// <summary>
/// Switches the active side between left and right every 4 seconds.
/// </summary>
public class FornelloMalvagio : MonoBehaviour
{
    bool Change;
    public float timer;
    public GameObject left;
    public GameObject right;

    // Start is called before the first frame update
    void Start()
    {
        Change = true;
    }

    // Update is called once per frame
    void Update()
    {
        timer += Time.deltaTime;

        // Example: left shows for seconds 0 to 4, right for 4 to 8.
        if(timer >=4)
        {
            timer = 0;
            Change = !Change;
        }

        // Only one side is ever active at a time.
        if (Change)
        {
            left.SetActive(true);
            right.SetActive(false);
        }
        else
        {
            left.SetActive(false);
            right.SetActive(true);
        }

    }
}
