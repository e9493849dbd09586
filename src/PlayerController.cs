/*
 * Moves a CharacterController-driven player. Update turns WASD into walking animator flags and
 * builds a fixed-speed move vector in the player's local axes. It carries vertical speed across
 * frames for jumps and gravity, then moves the controller. The busy flag, set here for watering
 * and by Plat1 and the game managers for cutscenes, suspends all of this. LateUpdate clears busy
 * after just over 4 seconds and ends any watering by emptying the hand.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour
{

    public float moveSpeed;
    public float jumpForce;
    public CharacterController controller;
    Vector3 moveDirection;
    public float gravityScale;
    public PlayerHand hand;
    public CameraController mycam;
    public Transform Dragger;
    public Animator anim;
    float timerR;
    public bool isMoving;
    public bool busy;
    public bool Ground;
    // Start is called before the first frame update
    void Start()
    {
        mycam = FindObjectOfType<CameraController>();
        hand = FindObjectOfType<PlayerHand>();
        isMoving = false;
        anim = GetComponentInChildren<Animator>();
        controller = GetComponent<CharacterController>();
    }

    // Update is called once per frame
    void Update()
    {

        // Everything under this branch, including gravity, runs only when not busy.
        if (!busy)
        {
            if (Input.GetKey(KeyCode.W))
            {
                anim.SetBool("isWalkingW", true);
                isMoving = true;
            }
            else
            {
                anim.SetBool("isWalkingW", false);
            }

            if (Input.GetKey(KeyCode.A))
            {
                anim.SetBool("isWalkingA", true);
                isMoving = true;
            }
            else
            {
                anim.SetBool("isWalkingA", false);
            }

            if (Input.GetKey(KeyCode.D))
            {
                anim.SetBool("isWalkingD", true);
                isMoving = true;
            }
            else
            {
                anim.SetBool("isWalkingD", false);
            }

            if (Input.GetKey(KeyCode.S))
            {
                anim.SetBool("isWalkingS", true);
                isMoving = true;
            }
            else
            {
                anim.SetBool("isWalkingS", false);
            }

            // isMoving is recomputed from scratch here, because the per-key checks above only ever
            // set it to true; without this it would stay true after keys are released.
            if (Input.GetKey(KeyCode.S) || Input.GetKey(KeyCode.A) || Input.GetKey(KeyCode.W) || Input.GetKey(KeyCode.D))
            {
                isMoving = true;
            }
            else
            {
                isMoving = false;
            }

            // Watering starts only while standing still with GotWater and isFull both true on the
            // hand; busy then blocks movement until LateUpdate ends it.
            if (Input.GetKey(KeyCode.E) && !isMoving && hand.GotWater && hand.isFull)
            {
                anim.SetTrigger("Water");
                busy = true;
                hand.isWatering = true;
            }

            //keep y direction
            float yStore = moveDirection.y;
            moveDirection = (transform.forward * Input.GetAxis("Vertical")) * moveSpeed + (transform.right * Input.GetAxis("Horizontal")) * moveSpeed;
            // Normalizing gives every direction the same speed. Forward plus right would otherwise
            // be about 1.41 × moveSpeed; here it is exactly moveSpeed. Partial axis input also
            // comes out at full speed, and no input stays a zero vector, so the player stops.
            moveDirection = moveDirection.normalized * moveSpeed;
            // The two lines above rebuilt the vector with y = 0, so the vertical speed saved from
            // the last frame is put back.
            moveDirection.y = yStore;
            if (controller.isGrounded)
            {
                // Zeroing y on the ground stops gravity from building up while standing; the
                // gravity step below still adds a small downward push each frame.
                moveDirection.y = 0f;
                anim.SetBool("falling", false);
                // Standing and walking jumps give the same vertical speed; only the animation
                // trigger depends on isMoving.
                if (Input.GetButtonDown("Jump") && !isMoving)
                {
                    moveDirection.y = jumpForce;
                    anim.SetTrigger("Jump");
                }

                else if (Input.GetButtonDown("Jump") && isMoving)
                {
                    moveDirection.y = jumpForce;
                    anim.SetTrigger("JumpWalk");
                }

            }
            else if(Ground)
            {
                // When the controller does not report grounded but a "Ground" trigger is touching,
                // jumping is still allowed. y is not zeroed here, so gravity keeps accumulating
                // until a jump replaces it.
                if (Input.GetButtonDown("Jump") && !isMoving)
                {
                    moveDirection.y = jumpForce;
                    anim.SetTrigger("Jump");
                }

                else if (Input.GetButtonDown("Jump") && isMoving)
                {
                    moveDirection.y = jumpForce;
                    anim.SetTrigger("JumpWalk");
                }
            }
            else
            {
                anim.SetBool("falling", true);
            }
            //gravity
            moveDirection.y = moveDirection.y + (Physics.gravity.y * gravityScale * Time.deltaTime);

            // The gravity step above lowers y by Physics.gravity.y × gravityScale × deltaTime;
            // with -9.81 and a scale of 2, that is about 19.6 units per second, every second.
            // Multiplying by deltaTime here turns the velocity into this frame's movement.
            controller.Move(moveDirection * Time.deltaTime);
        }
        else
        {
            // While busy, the walking flags are cleared so the character does not animate in
            // place, and moveDirection keeps its last value.
            anim.SetBool("isWalkingW", false);
            anim.SetBool("isWalkingA", false);
            anim.SetBool("isWalkingS", false);
            anim.SetBool("isWalkingD", false);
        }
    }
    private void LateUpdate()
    {
        if (busy)
        {
            timerR += Time.deltaTime;
            // timerR is only reset when it expires, so setting busy again during a countdown does
            // not extend it.
            if(timerR > 4)
            {
                if (hand.isWatering)
                {
                    // Ending a watering empties the hand, so another watering needs isFull to
                    // become true again.
                    hand.isFull = false;
                    hand.isWatering = false;
                }
                timerR = 0;
                busy = false;
            }
        }
    }

    private void OnTriggerEnter(Collider other)
    {

        if (other.gameObject.CompareTag("Ground"))
        {
            // Ground follows overlap with "Ground"-tagged triggers and is used only as a jump
            // fallback.
            Ground = true;
        }
    }
    private void OnTriggerExit(Collider other)
    {

        if (other.gameObject.CompareTag("Ground"))
        {
            Ground = false;
        }
    }
}
