/*
 * Fires alternately from two points. Every x seconds it instantiates fireball at one spawn point
 * and flips right, so shots alternate. SpawnRate is used as the elapsed-time counter, not as a
 * rate.
 */
using UnityEngine;

public class ForniFire : MonoBehaviour
{
    public float SpawnRate;
    public GameObject fireball;
    public Transform spawn1;
    public Transform spawn2;
    public float x;
    public bool right;
    // Start is called before the first frame update
    void Start()
    {
        right = false;
    }

    // Update is called once per frame
    void Update()
    {
        SpawnRate += Time.deltaTime;
        // right starts false, so the first shot comes from spawn2. The counter resets to 0, so
        // leftover frame time past x is dropped.
        if(SpawnRate >= x)
        {
            if (right)
            {
                Instantiate(fireball, spawn1.transform.position, spawn1.transform.rotation);
                SpawnRate = 0;
                right = false;
            }
            else
            {
                Instantiate(fireball, spawn2.transform.position, spawn2.transform.rotation);
                SpawnRate = 0;
                right = true;
            }
        }
        
    }
}
