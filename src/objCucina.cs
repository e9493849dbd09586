using UnityEngine;

/// <summary>
/// Removes this object 1.5 seconds after the switch is flipped.
/// </summary>
public class objCucina : MonoBehaviour
{
    public float timer;
    public interruttore switcher;
    // Start is called before the first frame update
    void Start()
    {
        switcher = FindObjectOfType<interruttore>();
    }

    // Update is called once per frame
    void Update()
    {
        if (switcher.clean)
        {
            timer += Time.deltaTime;
            if(timer >= 1.5f)
            {
                Destroy(gameObject);
            }
        }
    }
}
