using UnityEngine;

/// <summary>
/// Plays this platform's repair animation once level 2 is clean.
/// </summary>
public class FixPlatform2 : MonoBehaviour
{
    public Animator myAnim;
    public GameManager2 gm2;
    // Start is called before the first frame update
    void Start()
    {
        myAnim = GetComponent<Animator>();
        // The child's Animator replaces the one from this object.
        myAnim = GetComponentInChildren<Animator>();
        gm2 = FindObjectOfType<GameManager2>();
    }

    // Update is called once per frame
    void Update()
    {
        // Sets the flag each frame; the animator keeps the same state.
        if (gm2.Clean)
        {
            myAnim.SetBool("Clean", true);
        }
    }
}
