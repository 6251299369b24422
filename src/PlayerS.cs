/*
 * Moves a 2D player body. TouchM calls move and jump, Update adds extra gravity, feeds the
 * animator and marks deadly falls, and LateUpdate clamps x. Die sets GlobalVarS.isAnimated, which
 * stops input and camera following.
 */
using UnityEngine;

public class PlayerS : MonoBehaviour
{
    private Rigidbody2D rb;
    // animator harus seprti nama di annimator (boolean , triger dll)
    private Animator anim;
    public GameObject DiePref;

    public LayerMask LandLayer;

    private bool canDobelJump;
    private float jumpVel = 11f;
    private float jumpMultiplier = 1f;
    private float fallMultiplier = 1.5f;

    [Header("Limit Move")]
    public float Xmin;
    public float Xmax;
    [Header("Type Ground")]
    public bool TypeGround;
    // Start is called before the first frame update
    void Start()
    {
        // Clears isAnimated and isDead on every scene load, so the reload from the death prefab
        // starts the player alive.
        GlobalVarS.setAwal(); // func bisa cc variable static
        rb = GetComponent<Rigidbody2D>();
        anim = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        anim.SetBool("Grounded", IsGrounded());
        anim.SetFloat("Speed", Mathf.Abs(rb.velocity.x));

        // Flipping
        if (GlobalVarS.isAnimated == false)
        {
            flipPlayer();
        }

        if (rb.velocity.y > 0 && !IsGrounded())
        {
            // Adds gravity times jumpMultiplier per second on top of the body's own gravity while
            // rising, and fallMultiplier 1.5 while falling, so falls are faster than rises.
            rb.velocity += Vector2.up * Physics2D.gravity.y * jumpMultiplier * Time.deltaTime;
            // + gravity yg di tekan
            // seberapa saat naik (atas grav)
        }
        else if (rb.velocity.y < 0 && !IsGrounded())
        {
            rb.velocity += Vector2.up * Physics2D.gravity.y * fallMultiplier * Time.deltaTime;
            // + gravity yg di tekan
            // seberapa TC 1,5 kali (jatuh lebih cepat dr normal grav)
        }
        // Didie
        if(rb.velocity.y < -15 && !IsGrounded())
        {
            // A downward speed beyond 15 only marks the fall as deadly. Die runs on the first
            // grounded frame, so the player dies on landing, not mid-air.
            GlobalVarS.isDead = true;
        }
        if(IsGrounded() && GlobalVarS.isDead && GlobalVarS.isAnimated == false)
        {
            Die();
        }
    }

    void LateUpdate()
    {
        transform.position = new Vector3(
            Mathf.Clamp(transform.position.x, Xmin, Xmax), transform.position.y, transform.position.z
        );
    }

    void flipPlayer()
    {
        if (rb.velocity.x > 0.1f)
        {
            // The sign of scale x sets the facing and its size is fixed at 0.09. The 0.1 dead zone
            // keeps the last facing when the body is nearly still.
            transform.localScale = new Vector3(0.09f, transform.localScale.y, transform.localScale.z);
        }
        if (rb.velocity.x < -0.1f)
        {
            transform.localScale = new Vector3(-0.09f, transform.localScale.y, transform.localScale.z);
        }
    }

    //fungsi A agar dipanggil rujukan/Refreence (bedakan void main)
    public void move(float _speedX)
    {
       rb.velocity = new Vector3(_speedX, rb.velocity.y);
    }

    public void jump(float _jumpPow)
    {
        if (IsGrounded())
        {
            // Zeroing vertical speed before the force gives every jump the same height, whether
            // the body was rising or falling.
            rb.velocity = new Vector3(rb.velocity.x, 0);
            rb.AddForce(Vector2.up * _jumpPow);
            canDobelJump = true;
            anim.SetTrigger("Jump");
            SoundManager.instance.PlaySFX_Player("PlayerJump");
        }
        else
        {
            // A ground jump arms exactly one air jump, which is used up here.
            if (canDobelJump)
            {
                canDobelJump = false;
                rb.velocity = new Vector3(rb.velocity.x, 0);
                rb.AddForce(Vector2.up * _jumpPow);
                anim.SetTrigger("Jump");
                SoundManager.instance.PlaySFX_Player("PlayerJump");
            }
        }
    }
    // detecting foldr ground
    bool IsGrounded(){
        // Child 0 must be the foot point. Any collider on LandLayer within 0.2 units counts as
        // ground.
        Collider2D hit = Physics2D.OverlapCircle(transform.GetChild(0).position,0.2f,LandLayer);
        return hit;
    }

    public void Die(){
        Debug.Log("Die");
        GlobalVarS.isAnimated = true;
        Instantiate(DiePref, transform.position, Quaternion.identity);
        gameObject.SetActive(false);
    }

    public void WalkSFX()
    {
        if(TypeGround == false)
        {
             SoundManager.instance.PlaySFX_Player("PlayerWalk");
        }
        else if(TypeGround == true)
        {
             SoundManager.instance.PlaySFX_Player("PlayerWalk2");
        }
    }
}
