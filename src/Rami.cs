using UnityEngine;

public class Rami : MonoBehaviour
{
    public bool go;
    public Animator anim;
    // Start is called before the first frame update
    void Start()
    {
        anim = GetComponent<Animator>();
        go = false;
    }

    // Update is called once per frame
    void Update()
    {
        if(go)
        {
            anim.SetBool("Clean", true);
        }
    }
}
