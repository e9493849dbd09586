using UnityEngine;

/// <summary>
/// A letter slot: clean once the cube carrying the same letter enters its trigger.
/// </summary>
public class UnlockerLettere : MonoBehaviour
{
    public bool clean;

    public bool Y;
    public bool M;
    public bool A;

    private void OnTriggerEnter(Collider other)
    {
        // Only a cube with this slot's letter flags cleans it; GameManager2 waits for all three.
        CubiDrag cubo = other.gameObject.GetComponent<CubiDrag>();
        if (cubo != null && cubo.Y == Y && cubo.M == M && cubo.A == A)
        {
            clean = true;
        }
    }
}
