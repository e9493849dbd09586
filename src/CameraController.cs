/*
 * Orbits a third-person camera around a target using the mouse. Horizontal mouse movement turns
 * the target itself around Y. Vertical movement tilts a pivot that Start attaches to the target.
 * Each LateUpdate then places the camera at the target minus the offset, rotated by the pivot's
 * pitch and the target's yaw. All of this is skipped while PlayerController's busy flag is set, so
 * the view holds still during cutscene swaps and watering.
 */
using UnityEngine;

public class CameraController : MonoBehaviour
{
    public Transform target;
    public Vector3 offset;
    public bool useOffsetValues;
    public float rotateSpeed;
    public Transform pivot;
    public float maxViewAngle;
    public float minViewAngle;
    public PlayerController thePlayer;
    public bool invertY;
    public float YSHow;
    public float Yreset;
    public bool showPlatform1;
    public bool P1Done;
    // Start is called before the first frame update
    void Start()
    {
        P1Done = false;
        thePlayer = FindObjectOfType<PlayerController>();
        if (!useOffsetValues)
        {
            // With useOffsetValues off, the offset is whatever distance separates the camera from
            // the target in the scene at startup.
            offset = target.position - transform.position;
        }
        pivot.transform.position = target.transform.position;
        pivot.transform.parent = target.transform;

        Cursor.lockState = CursorLockMode.Locked;
    }

    // LateUpdate is called after Update methods
    void LateUpdate()
    {
        if (!thePlayer.busy)
        {
            float horizontal = Input.GetAxis("Mouse X") * rotateSpeed;
            target.Rotate(0, horizontal, 0);

            float vertical = Input.GetAxis("Mouse Y") * rotateSpeed;
            if (invertY)
            {
                pivot.Rotate(vertical, 0, 0);
            }
            else
            {
                pivot.Rotate(-vertical, 0, 0);
            }

            // eulerAngles.x reads back in 0–360, so upward tilt shows up as values near 360; the <
            // 100 check limits this clamp to downward tilt beyond maxViewAngle.
            if (pivot.rotation.eulerAngles.x > maxViewAngle)
            {
                if (pivot.rotation.eulerAngles.x < 100)
                {
                    pivot.rotation = Quaternion.Euler(maxViewAngle, 0, 0);
                }
            }

            // Angles above 180 are negative pitches wrapped around. For example, minViewAngle -30
            // gives a floor of 330, so any reading between 180 and 330 snaps to 330.
            if (pivot.rotation.eulerAngles.x > 180)
            {
                if (pivot.rotation.eulerAngles.x < 360 + minViewAngle)
                {
                    pivot.rotation = Quaternion.Euler(360 + minViewAngle, 0, 0);
                }
            }

            float desiredYAngle = target.eulerAngles.y;
            Quaternion rotation = Quaternion.Euler(pivot.eulerAngles.x, desiredYAngle, 0);
            transform.position = target.position - (rotation * offset);

            // If the camera falls below the target, its height is set to half a unit below the
            // target's height, whatever it was before.
            if (transform.position.y < target.position.y)
            {
                transform.position = new Vector3(transform.position.x, target.position.y - .5f, transform.position.z);
            }
            transform.LookAt(target);
        }
    }
}
