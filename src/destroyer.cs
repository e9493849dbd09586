using UnityEngine;

/// <summary>
/// Destroys this object once timer counts down to zero or less.
/// </summary>
public class destroyer : MonoBehaviour
{
    public float timer;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        timer-=Time.deltaTime;

        // A zero or negative starting timer removes it on the first frame.
        if(timer<=0)
        {
            Destroy(gameObject);
        }
    }
}
