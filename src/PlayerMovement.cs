/*
 * Reads horizontal input every frame and applies it to a 2D rigidbody on physics steps, mirroring
 * the sprite when direction changes; a space press stops the body for one step.
 */
using UnityEngine;

public class PlayerMovement : MonoBehaviour
{
    public float moveSpeed = 5f;

    public Rigidbody2D rb;

    private float movement;

    private bool attacking;

    private bool facingRight = true;

    private void Update()
    {
        movement = Input.GetAxisRaw("Horizontal");
        ProcessInput();
    }

    void FixedUpdate()
    {
        MovePlayer(movement);
        Flip(movement);
        AttackPlayer();
        resetValues();
    }

    void MovePlayer(float horizontal)
    {
        rb.velocity = new Vector2(horizontal * moveSpeed, rb.velocity.y);
    }

    void AttackPlayer()
    {
        if (attacking)
        {
            // Runs after MovePlayer in the same step, so it overrides that velocity, vertical part
            // included.
            rb.velocity = Vector2.zero;
        }
    }

    void Flip(float horizontal)
    {
        // Flips only when the input sign opposes the current facing; zero input keeps the facing.
        if (horizontal > 0 && !facingRight || horizontal < 0 && facingRight)
        {
            facingRight = !facingRight;
            Vector3 Scaler = transform.localScale;
            Scaler.x *= -1;

            transform.localScale = Scaler;

        }
    }

    void ProcessInput()
    {
        if (Input.GetKeyDown("space"))
        {
            attacking = true;
        }
    }

    void resetValues()
    {
        attacking = false;
    }
}
