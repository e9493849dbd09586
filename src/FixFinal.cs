/*
 * Runs a timed ending. timerToSpawn counts up from its inspector value; once it reaches x, the
 * Photo prefab is spawned once at here. Five seconds after that, the "Win" scene loads.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class FixFinal : MonoBehaviour
{
    public float timerToSpawn;
    public float x;
    public GameObject Photo;
    public Transform here;
    public bool done;
    public float timer2;
    public bool finish;
    // Start is called before the first frame update
    void Start()
    {
        timer2 = 0;
        finish = false;
        done = false;
    }

    // Update is called once per frame
    void Update()
    {
        timerToSpawn += Time.deltaTime;

        // done limits the spawn to a single instance, while finish starts the second timer in the
        // same frame.
        if(timerToSpawn >= x && !done)
        {
            Instantiate(Photo, here.transform.position, here.transform.rotation);
            done = true;
            finish = true;
        }

        if (finish)
        {
            timer2 += Time.deltaTime;
            if (timer2 >= 5)
            {
                SceneManager.LoadScene("Win");
            }

        }
    }
}
