/*
 * Makes an object wander inside a rectangle around where it started. Start records that position
 * and schedules ChooseDirection every 5 seconds, which sets one of four direction flags at random.
 * Update then steps the object along the flagged axis each frame, and picks a new direction early
 * once the position has passed the bound on that side. The Animator receives the current x and y
 * position every frame.
 */
using UnityEngine;

public class PeopleMovement : MonoBehaviour
{
    // Boolean Based Movement
    private bool moveUpBool;
    private bool moveDownBool;
    private bool moveRightBool;
    private bool moveLeftBool;
    /// <summary>
    /// The per-frame step is moveSpeed / 80 units, so moveSpeed 4 moves 0.05 units each frame.
    /// </summary>
    [SerializeField] private float moveSpeed;
    /// <summary>
    /// This is the distance allowed on each side of the starting x, so the walkable range runs from
    /// beginPos.x - xBounds to beginPos.x + xBounds.
    /// </summary>
    [SerializeField] private float xBounds;
    [SerializeField] private float yBounds;
    private Vector3 beginPos;
    private Animator anim;

    private void OnDrawGizmosSelected()
    {
        Gizmos.color = new Color(1, 0, 0, 0.1f);
        // The cube is centred on the current position and measures xBounds by yBounds.
        Gizmos.DrawCube(transform.position, new Vector3(xBounds, yBounds, 1));
    }
    private void Start()
    {
        anim = GetComponent<Animator>();
        // Gets the starting position of the NPC
        beginPos = this.transform.position;

        // Chooses a direction every 5 seconds
        InvokeRepeating("ChooseDirection", 0, 5);
    }

    private void Update()
    {
        // Check which direction they are moving. Then move if they can.
        moveDirection();       
        UpdateAnimation();
    }

    public void ChooseDirection()
    {

        // Choose a direction every 5 sec.
        int random = Random.Range(0, 4);

        // Each case clears the other three flags, so only one direction is active at a time;
        // Random.Range with int arguments excludes 4.
        switch (random)
        {
            case 0:
                moveUpBool = true;
                moveRightBool = false;
                moveLeftBool = false;
                moveDownBool = false;
                break;

            case 1:
                moveRightBool = true;
                moveLeftBool = false;
                moveDownBool = false;
                moveUpBool = false;
                break;

            case 2:
                moveLeftBool = true;
                moveDownBool = false;
                moveUpBool = false;
                moveRightBool = false;
                break;

            case 3:
                moveDownBool = true;
                moveUpBool = false;
                moveRightBool = false;
                moveLeftBool = false;
                break;
        }
    }

    private void moveDirection()
    {
        if (moveUpBool)
        {
            // The bound is checked before the step, so the object can pass the bound by up to one
            // step before a new direction is chosen.
            if (this.transform.position.y <= beginPos.y + yBounds)
            {
                moveUp();
            }
            else
            {
                // Re-choosing changes the flags partway through this method, so a later branch in
                // the same call may already move the object the new way; the same direction can
                // also be drawn again.
                ChooseDirection();
            }
        }

        if (moveDownBool)
        {
            if (this.transform.position.y >= beginPos.y - yBounds)
            {
                moveDown();
            }
            else
            {
                ChooseDirection();
            }
        }

        if (moveRightBool)
        {
            if (this.transform.position.x <= beginPos.x + xBounds)
            {
                moveRight();            
            }
            else
            {
                ChooseDirection();
            }
        }

        if (moveLeftBool)
        {
            if (this.transform.position.x >= beginPos.x - xBounds)
            {
                moveLeft();
            }
            else
            {
                ChooseDirection();
            }
        }
    }
    private void moveUp()
    {
        // The two-argument Vector3 constructor sets z to 0.
        this.transform.position = new Vector3(this.transform.position.x, this.transform.position.y + moveSpeed / 80);
    }

    private void moveRight()
    {
        this.transform.position = new Vector3(this.transform.position.x + moveSpeed / 80, this.transform.position.y);
    }

    private void moveLeft()
    {
        this.transform.position = new Vector3(this.transform.position.x + -moveSpeed / 80, this.transform.position.y);
    }

    private void moveDown()
    {
        this.transform.position = new Vector3(this.transform.position.x, this.transform.position.y + -moveSpeed / 80);
    }

    private void UpdateAnimation()
    {
        anim.SetFloat("MoveX", this.transform.position.x);
        anim.SetFloat("MoveY", this.transform.position.y); 
    }

}
