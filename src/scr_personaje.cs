using UnityEngine;

/// <summary>
/// true in isJumping means a jump is allowed. It starts false, so the first jump needs contact with
/// a Ground-tagged collider.
/// </summary>
public class scr_personaje : MonoBehaviour
{
    public float moveSpeed = 3f;
    public float jumpForce = 7f;
    public bool isJumping;

    private Animator anim;
    private Rigidbody2D rb;

    private float moveX;
    private int suelosTocados; // Suelos que el personaje toca ahora

    public AudioSource audioSource; // Referencia al componente AudioSource
    public AudioClip jumpSound;    // Sonido del salto

    // Variables de control para los botones táctiles
    private bool isMovingLeft = false;
    private bool isMovingRight = false;

    void Start()
    {
        anim = GetComponent<Animator>();
        rb = GetComponent<Rigidbody2D>();
        audioSource.clip = jumpSound;

    }

    void Update()
    {
        // Detectar entrada de movimiento
        // Los botones táctiles, mientras se mantienen, valen como el eje
        moveX = isMovingRight ? 1f : isMovingLeft ? -1f : Input.GetAxis("Horizontal");

        // Aplicar movimiento al personaje
        rb.velocity = new Vector2(moveX * moveSpeed, rb.velocity.y);

        // -Normal + Flip = Normal
        if (moveX < 0f)
        {
            transform.localScale = new Vector3(-0.2f, 0.1f, 0.2f);
        }
        else if (moveX > 0f)
        {
            transform.localScale = new Vector3(0.2f, 0.1f, 0.2f);
        }

        // Detectar entrada de salto en PC
        if (Input.GetButtonDown("Jump") && isJumping)
        {
            // An impulse changes velocity at once by jumpForce / mass. With mass 1 and jumpForce
            // 7, that is +7 upward.
            rb.AddForce(new Vector2(0f, jumpForce), ForceMode2D.Impulse);
            isJumping = false;
            audioSource.Play();
        }
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        // Verificar si el personaje ha aterrizado en el suelo
        if (collision.gameObject.CompareTag("Ground"))
        {
            suelosTocados++;
            isJumping = true;
        }
    }

    private void OnCollisionExit2D(Collision2D collision)
    {
        // Al dejar el último suelo sin saltar, ya no puede saltar en el aire
        if (collision.gameObject.CompareTag("Ground") && --suelosTocados == 0)
        {
            isJumping = false;
        }
    }


    public bool IsJumping()
    {
        return isJumping;
    }

    /// <summary>
    /// Returns signed horizontal input from -1 to 1, not a flag.
    /// </summary>
    public float IsRunning()
    {
        return moveX;
    }



    public void OnClickLeftButtonPressed()
    {
        isMovingLeft = true;
    }

    public void OnLeftButtonReleased()
    {
        isMovingLeft = false;
    }

    public void OnRightButtonPressed()
    {
        isMovingRight = true;
    }

    public void OnRightButtonReleased()
    {
        isMovingRight = false;
    }

    public void OnJumpButtonClicked()
    {
        if (isJumping)
        {
            rb.AddForce(new Vector2(0f, jumpForce), ForceMode2D.Impulse);
            isJumping = false;
            audioSource.Play();
        }
    }

    void FixedUpdate()
    {
        // Verificar si se está presionando el botón izquierdo
        if (isMovingLeft)
        {
            moveX = -1f;
            rb.velocity = new Vector2(moveX * moveSpeed, rb.velocity.y);
        }
        // Verificar si se está presionando el botón derecho
        if (isMovingRight)
        {
            moveX = 1f;
            rb.velocity = new Vector2(moveX * moveSpeed, rb.velocity.y);
        }

        // Verificar la dirección del movimiento y flipear el personaje si es necesario
        if (moveX < 0f)
        {
            transform.localScale = new Vector3(-0.2f, 0.1f, 0.2f);
        }
        else if (moveX > 0f)
        {
            transform.localScale = new Vector3(0.2f, 0.1f, 0.2f);
        }
    }

  
}
