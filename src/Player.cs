/*
 * Runs a 2D platform character and its survival rules. Update reads input, casts two ground rays
 * and buffers jumps; FixedUpdate then uses those `direction`, `onGround` and `jumpTimer` values to
 * apply forces, jump and retune drag and gravity. Trigger callbacks set the proximity flags and
 * the `colision` target that Actions spends on Z, X and C. Life drains away from lit camps and
 * refills near them. Collecting body parts raises flags that other scripts read.
 */
using UnityEngine;

public class Player : MonoBehaviour
{
    //Values
    [Header("Values")]
    public int MineralCount = 2;
    /// <summary>
    /// Refilled on entering a lit camp and spent by C presses in Animation.
    /// </summary>
    public int PenguinCount;
    public int RelicCount = 1;
    public bool onCamp = false;

    public float life = 100;
    public Color normalColor;
    public Color ColdColor;
    public float recoveryTimer;
    public float ColdTimer;

    //Movement 
    [Header("Movement")]
    public float moveSpeed = 10;
    public bool canMove = true;
    public Vector2 direction;


    //Jump
    [Header("Jump")]
    public bool onGround;
    /// <summary>
    /// Length of each of the two downward ground rays, which start at position plus and minus
    /// colliderOffset.
    /// </summary>
    public float groundLenght = 0.6f;
    public LayerMask ground;
    public float jumpSpeed = 15;
    /// <summary>
    /// Jump buffer window: a press stays valid this long, so landing within it still jumps.
    /// </summary>
    public float jumpDelay = 0.25f;
    public float jumpTimer;

    public float timerMaxIdle;
    public float timerIdle;

    public Vector3 colliderOffset;

    //Physics
    [Header("Physics")]
    public float maxSpeed = 7;
    public float linearDrag = 4;
    public float gravity = 1;
    public float fallMultiplier = 5;

    //Components
    [Header("Components")]
    public Rigidbody2D rb;
    public SpriteRenderer sr;
    public Animator anim;

    /// <summary>
    /// Target of the last Camp, Mineral or BreakableWall trigger entered; Actions changes this
    /// object.
    /// </summary>
    private GameObject colision;

    private bool facingRight = true;
    public bool CampBool = false;
    public bool MineralBool = false;
    public bool WallBool = false;

    public bool Head = false;
    public bool LeftArm = false;
    public bool RightArm = false;
    public bool Legs = false;

    /// <summary>
    /// While true the cold drain in Life stops; the gameover menu in selector sets it back to
    /// false.
    /// </summary>
    public bool dead;

    public AudioClip pengu;

    public AudioSource myAudio;

    public GameObject deathscreen;
    public GameObject Finalscreen;

    //ZONA DE CAMPFIRE
    [Header("Revive")]
    public GameObject ActualCampFire;

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update() 
    {
        // Either ray hitting the ground layer counts, so the player stays grounded with one edge
        // over a gap.
        onGround = Physics2D.Raycast(transform.position + colliderOffset, Vector2.down, groundLenght, ground) ||
                   Physics2D.Raycast(transform.position - colliderOffset, Vector2.down, groundLenght, ground);
        direction = new Vector2(Input.GetAxisRaw("Horizontal"),Input.GetAxisRaw("Vertical"));

        // GetButton is true for every held frame, so holding jump keeps refreshing the buffer and
        // jumps again on each landing.
        if(Input.GetButton("Jump"))
        {
            jumpTimer = Time.time + jumpDelay;
        }

        // Actions must run before Animation: Actions checks PenguinCount > 0 for C before
        // Animation spends the penguin.
        Actions();  //Todos los GetKeyDown
        Animation();    //Todas las animaciones
        Life();     //Zona de frio - zona de fuego

        // Legs is not part of this check.
        if(Head == true && LeftArm == true && RightArm == true)
        {
            Finalscreen.SetActive(true);
        }
    }

    public void Actions()   //Todos los GetKeyDown
    {
        
        // Lighting a camp costs one mineral. Retagging the object FireCamp and swapping its
        // capsule collider for the circle one turns it into a campfire. CampBool is cleared so a
        // second Z press does nothing.
        if(colision != null && CampBool == true && Input.GetKeyDown(KeyCode.Z) && canMove == true && onGround== true && MineralCount > 0)
        {
            CampBool = false;
            colision.tag = "FireCamp";
            colision.GetComponent<Animator>().SetTrigger("Firing");
            colision.GetComponent<CircleCollider2D>().enabled = true;
            colision.GetComponent<CapsuleCollider2D>().enabled = false;
            MineralCount -= 1;
        }

        // Harvesting has no upper limit on MineralCount.
        if(colision != null && MineralBool == true && Input.GetKeyDown(KeyCode.X)&& canMove == true && onGround == true)
        {
            MineralBool = false;
            anim.SetTrigger("Mineral");
            colision.GetComponent<Animator>().SetTrigger("Destroy");
            MineralCount += 1;
        }

        // This only starts the wall's Break animation; the penguin is taken in Animation.
        if(colision != null && WallBool == true && Input.GetKeyDown(KeyCode.C) && PenguinCount > 0 && canMove == true && onGround == true)
        {
            colision.GetComponent<Animator>().SetTrigger("Break");
        }
    }

    public void Animation() //Todas las animaciones
    {
        // The idle countdown runs at three times real time. For example, with timerMaxIdle 6,
        // LongIdle fires after 2 seconds without horizontal input or action keys.
        if(direction.x == 0 && !Input.GetKeyDown(KeyCode.Z) && !Input.GetKeyDown(KeyCode.X) && !Input.GetKeyDown(KeyCode.C) && !Input.GetKeyDown(KeyCode.Space))
        {
            timerIdle -= Time.deltaTime * 3;
        }

        else
        {
            timerIdle = timerMaxIdle;
        }

        if (timerIdle <= 0) 
        {
            anim.SetTrigger("LongIdle");
            timerIdle = timerMaxIdle;
        }


        anim.SetInteger("Penguin", PenguinCount);

        anim.SetBool("OnGround", onGround);
        anim.SetFloat("YSpeed",rb.velocity.y);
        
        anim.SetFloat("Speed", Mathf.Abs(rb.velocity.x));
        

        // Fires even without a mineral nearby. Near a mineral, Actions has already set the same
        // trigger this frame.
        if(Input.GetKeyDown(KeyCode.X)&&(onGround))
            anim.SetTrigger("Mineral");

        // C on ground with a penguin plays Break and uses it, even with no wall nearby; without
        // one it plays NotBreak.
        if(Input.GetKeyDown(KeyCode.C)&&(onGround)&&PenguinCount > 0) 
        {
            anim.SetTrigger("Break");
            if (PenguinCount > 0)
            {
                PenguinCount -= 1;
            }
        }

        else if (Input.GetKeyDown(KeyCode.C)&&(onGround)) 
                anim.SetTrigger("NotBreak");

        // Life is reset to 1 so Die fires once. `dead` then stops the drain, so life stays above 0
        // until revival.
        if(life <= 0)
        {
            anim.SetTrigger("Die");
            dead = true;
            life = 1;
        }


    }

    /// <summary>
    /// Near a lit camp, life rises by recoveryTimer × 10 per second. The ≤ 100 check lets one
    /// frame's gain pass 100. Away from camp and alive, life falls by ColdTimer / 35 per second:
    /// with ColdTimer 35 that is 1 per second, or 100 seconds from full.
    /// </summary>
    public void Life()  //Zona de frio - zona de fuego
    {
        if(onCamp == true)
        {
            if (sr.color != normalColor)
            {
                sr.color = Color.Lerp(sr.color, normalColor, Time.deltaTime * recoveryTimer / 3);
            }

            if(life <= 100)
            {
                life += Time.deltaTime * recoveryTimer * 10;
            }
        }

        if(onCamp == false && dead == false) 
        { 
            life -= Time.deltaTime * ColdTimer/35;
        }
        
        // This cold tint also runs at camp while life is 95 or less, pulling against the recovery
        // lerp.
        if(life <= 95)
        {
            sr.color = Color.Lerp(sr.color, ColdColor, Time.deltaTime * ColdTimer/1300);
        }
    }

    private void FixedUpdate()
    {
        if(canMove)
        {
            moveCharacter(direction.x);
        }
        
        if(jumpTimer > Time.time && onGround && canMove)
        {
            Jump();
        }

        modifyPhysics();
    }

    //COLISIONES

    private void OnTriggerEnter2D(Collider2D collision)
    {
        // Records the revive point the gameover menu uses. Random.Range with ints leaves out the
        // upper bound, so PenguinCount becomes 2 or 3 and replaces what was left.
        if(collision.gameObject.tag == "FireCamp")
        {
            onCamp = true;
            ActualCampFire = collision.gameObject;
            PenguinCount = Random.Range(2, 4);
        }

        // Entering any of these three overwrites `colision`. Leaving any of them sets it to null,
        // even while another still overlaps.
        if(collision.gameObject.tag == "Camp")
        {
            CampBool = true;
            colision = collision.gameObject;
        }

        if (collision.gameObject.tag == "Mineral")
        {
            MineralBool = true;
            colision = collision.gameObject;
        }

        if(collision.gameObject.tag == "BreakableWall")
        {
            WallBool = true;
            colision = collision.gameObject;
        }

        // Each part object is destroyed on pickup, so it can only be counted once.
        if(collision.gameObject.tag == "Head")
        {
            Head = true;
            Destroy(collision.gameObject);
            myAudio.PlayOneShot(pengu, 0.3f);
        }

        if (collision.gameObject.tag == "Left")
        {
            LeftArm = true;
            Destroy(collision.gameObject);
            myAudio.PlayOneShot(pengu, 0.3f);
        }

        if (collision.gameObject.tag == "Right")
        {
            RightArm = true;
            Destroy(collision.gameObject);
            myAudio.PlayOneShot(pengu, 0.3f);
        }

        if (collision.gameObject.tag == "Legs")
        {
            Legs = true;
            Destroy(collision.gameObject);
            myAudio.Stop();
            myAudio.PlayOneShot(pengu, 0.3f);
        }
    }

    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "FireCamp")
        {
            onCamp = false;
        }

        if (collision.gameObject.tag == "Camp")
        {
            CampBool = false;
            colision = null;
        }

        if (collision.gameObject.tag == "Mineral")
        {
            MineralBool = false;
            colision = null;
        }

        if (collision.gameObject.tag == "BreakableWall")
        {
            WallBool = false;
            colision = null;
        }
    }

    /// <summary>
    /// In FixedUpdate, Time.deltaTime is the fixed step. Speed is then clamped keeping its sign;
    /// for example, a velocity of −9 with maxSpeed 7 becomes −7.
    /// </summary>
    private void moveCharacter(float horizontal)
    {
        if(canMove == true )
        rb.AddForce(Vector2.right * horizontal * moveSpeed * Time.deltaTime * 1.25f);

        if(horizontal > 0 && !facingRight || horizontal < 0 && facingRight)
        {
            Flip();
        }

        if(Mathf.Abs(rb.velocity.x) > maxSpeed)
        {
            rb.velocity = new Vector2(Mathf.Sign(rb.velocity.x) * maxSpeed, rb.velocity.y);
        }
    }

    private void Jump()
    {
        // Zeroing vertical speed first gives every jump the same height, even when the player is
        // still falling.
        rb.velocity = new Vector2(rb.velocity.x, 0);
        rb.AddForce(Vector2.up * jumpSpeed, ForceMode2D.Impulse);
        // Clears the buffer so one press gives one jump.
        jumpTimer = 0;
    }

    /// <summary>
    /// On the ground, gravity is 0. Drag is set high when input is under 0.4 or against the motion,
    /// so the player stops fast. In the air, drag is 15% of linearDrag. Falling uses gravity ×
    /// fallMultiplier / 2 (1 × 5 / 2 = 2.5). Rising without jump held uses the full multiplier,
    /// which cuts the jump short.
    /// </summary>
    private void modifyPhysics()
    {
        bool changingDirections = (direction.x > 0 && rb.velocity.x < 0) || (direction.x < 0 && rb.velocity.x > 0);

        if (onGround)
        {
            if (Mathf.Abs(direction.x) < 0.4f || changingDirections)
            {
                rb.drag = linearDrag;
            }
            else
            {
                rb.drag = 0f;
            }
            rb.gravityScale = 0;
        }
        else
        {
            rb.gravityScale = gravity;
            rb.drag = linearDrag*0.15f;
            if(rb.velocity.y < 0)
                rb.gravityScale = gravity * (fallMultiplier/2);
            else if (rb.velocity.y > 0 && !Input.GetButton("Jump"))
                rb.gravityScale = gravity * fallMultiplier;
        }
    }

    private void Flip()
    {
        facingRight = !facingRight;
        // Turning 180° about Y mirrors the whole object, children included.
        transform.rotation = Quaternion.Euler(0, facingRight ? 0 : 180, 0);
    }

    private void OnDrawGizmos()
    {
        Gizmos.color = Color.red;
        // Draws the same two rays the ground check casts.
        Gizmos.DrawLine(transform.position + colliderOffset, transform.position + colliderOffset + Vector3.down * groundLenght);
        Gizmos.DrawLine(transform.position - colliderOffset, transform.position - colliderOffset + Vector3.down * groundLenght);
    }

    public void StopMoving()
    {
        // This toggles, so a second call gives movement back; velocity is zeroed on both calls.
        canMove = !canMove;
        rb.velocity = Vector2.zero;
    }

    public void dies()
    {
        deathscreen.GetComponent<Animator>().SetTrigger("Reappears");
    }
}
