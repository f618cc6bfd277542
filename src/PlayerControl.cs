/*
 * Moves the player horizontally from the input axis, feeds the animator's speed and sets sprite
 * facing. Space calls the current interactable and Tab shifts worlds. The occupied flag, set by
 * open UI panels, freezes both.
 */
using UnityEngine;

public class PlayerControl : MonoBehaviour
{
    Rigidbody2D rb2d;
    public float moveSpeed = 5f;
    public bool occupied = false;

    Animator anim;

    void Start()
    {
        rb2d = GetComponent<Rigidbody2D>();
        anim = GetComponent<Animator>();
    }

    void FixedUpdate()
    {
        if (!occupied)
        {
            // Moves the transform directly, not through the rigidbody, at moveSpeed units per
            // second.
            transform.Translate(new Vector3(Input.GetAxis("Horizontal") * moveSpeed, 0, 0) * Time.deltaTime);
            anim.SetFloat("speed", Mathf.Abs(Input.GetAxis("Horizontal")));
            if(Input.GetAxis("Horizontal") > 0)
            {
                // Positive input sets flipX and negative input clears it; zero input keeps the
                // last facing.
                GetComponent<SpriteRenderer>().flipX = true;
            }
            else if(Input.GetAxis("Horizontal") < 0)
            {
                GetComponent<SpriteRenderer>().flipX = false;
            }
        }
        else
        {
            // Zero speed tells the animator there is no motion while occupied.
            anim.SetFloat("speed", 0);
        }
    }

    void Update()
    {
        // A key is down for one rendered frame, and such a frame may run no fixed step.
        if (!occupied)
        {
            if (Input.GetKeyDown(KeyCode.Space) && PlayerInfo.Instance.currentInteractable != null)
            {
                PlayerInfo.Instance.currentInteractable.Interact();
            }
            if(Input.GetKeyDown(KeyCode.Tab))
            {
                ShiftHandler.Instance.Shift();
            }
        }
    }
}
