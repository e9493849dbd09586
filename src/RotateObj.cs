using UnityEngine;

/// <summary>
/// Spins by toRotate degrees each frame, so the speed depends on frame rate.
/// </summary>
public class RotateObj : MonoBehaviour
{

    /// <summary>
    /// RotationSpeed is not read here.
    /// </summary>
    public float RotationSpeed;
    public Vector3 toRotate;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        transform.Rotate(toRotate);   
    }
}
