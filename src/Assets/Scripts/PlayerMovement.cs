/*
 * Turns InputManager's axis values into four-way grid movement. Each axis is rounded to -1, 0 or
 * 1, and only one axis drives movement at a time. Update picks the direction and sets the animator
 * parameters when the body has moved. FixedUpdate stores the position and moves the Rigidbody2D
 * unless the static HaltPlayer counter is non-zero. HaltPlayer is raised and lowered in pairs by
 * cutscene, pause and scene-change scripts throughout the game.
 */
using UnityEngine;

public class PlayerMovement : MonoBehaviour
{
    /// <summary>
    /// Count of active halts. The player moves only while it is 0, so every increment elsewhere
    /// needs a matching decrement.
    /// </summary>
    public static int HaltPlayer;
    public static bool HaltPlayerMove = false;

    [HideInInspector] public Rigidbody2D rb;
    [HideInInspector] public Vector2 movement;

    public float moveSpeed = 5f;

    bool isYMoving;
    bool isXMoving;

    [HideInInspector] public Animator animator;

    Vector3 LastPos;

    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        

        animator = GetComponent<Animator>();
    }

    void Update()
    {
        float movex = InputManager.PlayerMoveX;
        float movey = InputManager.PlayerMoveY;

        // An axis takes over only if the other is not already active. Holding right and then
        // pressing up keeps movement at (1, 0) until right is released. Inputs below 0.5 round to
        // 0 and count as released.
        if (Mathf.Round(movex) != 0 && !isYMoving)
        {
            movement.x = Mathf.Round(movex);
            movement.y = 0;

            isXMoving = true;
            isYMoving = false;
        }
        if (Mathf.Round(movey) != 0 && !isXMoving)
        {
            movement.y = Mathf.Round(movey);
            movement.x = 0;
            isYMoving = true;
            isXMoving = false;
        }

        // Releasing an axis clears its flag and zeroes its component. The other axis, if held,
        // takes over on the next frame because the checks above already ran this frame.
        if (Mathf.Round(movey) == 0)
        {
            isYMoving = false;
            movement.y = Mathf.Round(movey);
        }
        if (Mathf.Round(movex) == 0)
        {
            isXMoving = false;
            movement.x = Mathf.Round(movex);
        }



        // LastPos is saved in FixedUpdate before MovePosition, so this detects whether the last
        // physics step actually moved the body. If it did not, speed is set to 0.
        if (transform.position - LastPos != Vector3.zero)
        {
            // While paused or halted, the animator parameters are left as they were.
            if (PauseGame.GamePaused || HaltPlayer != 0)
                return;

            animator.SetFloat("horizontal", movement.x);
            animator.SetFloat("vertical", movement.y);
            animator.SetFloat("speed", movement.sqrMagnitude);

            // Facing is only updated for non-zero movement, so the idle pose keeps the last
            // direction.
            if (movement.x > 0.01f || movement.x < -0.01f || movement.y > 0.01f || movement.y < -0.01f)
            {
                animator.SetFloat("lasthorizontal", movement.x);
                animator.SetFloat("lastvertical", movement.y);
            }
        }
        else
        {
            animator.SetFloat("speed", 0);
        }
    }

    void FixedUpdate()
    {
        LastPos = transform.position;

        // Halted: the walk animation is stopped and no move is applied.
        if (HaltPlayer != 0)
        {
            animator.SetFloat("speed", 0);
            return;
        }

        // With moveSpeed 5, fixedDeltaTime 0.02 and movement (1, 0), the body moves 0.1 units per
        // physics step.
        rb.MovePosition(rb.position + moveSpeed * Time.fixedDeltaTime * movement);
    }
}
