/*
 * Moves a body between x = leftPos and x = rightPos at a constant speed by interpolating between
 * two markers over time. Each physics step turns the time since startTime into a fraction of the
 * leg and moves there. When the end x is reached, the markers swap, the clock restarts and the
 * direction flips. The y value stays at the starting height.
 */
using UnityEngine;

public class MoveLeftRightPhysic2 : MonoBehaviour {

    public float leftPos;
    public float rightPos;
    public float speed;
    public bool isLeft;

    private Vector2 startMarker;
    private Vector2 endMarker;
    private float startTime;
    private float journeyLength;

    private Rigidbody2D rigidbody_2d;

    void Start()
    {
        rigidbody_2d = GetComponent<Rigidbody2D>();
        
        startMarker = rigidbody_2d.position;

        if (isLeft)
        {
            endMarker = new Vector2(leftPos, rigidbody_2d.position.y);
        }
        else
            endMarker = new Vector2(rightPos, rigidbody_2d.position.y);

        startTime = Time.time;
        journeyLength = Vector2.Distance(startMarker, endMarker);
    }

    void FixedUpdate()
    {

        float dictanceCovered = (Time.time - startTime) * speed;


        // Example: with a leg of 4 and speed 2, after 1 s the fraction is 0.5. Vector2.Lerp clamps
        // any fraction above 1 to the end marker, so the body settles exactly on the end x.
        float fractionOfJourney = dictanceCovered / journeyLength;

        rigidbody_2d.MovePosition(Vector2.Lerp(startMarker, endMarker, fractionOfJourney));

        if(isLeft)
        {
            if(rigidbody_2d.position.x == leftPos)
            {
                isLeft = false;
                startMarker = new Vector2(leftPos, rigidbody_2d.position.y);
                endMarker = new Vector2(rightPos, rigidbody_2d.position.y);
                startTime = Time.time;
                journeyLength = Vector2.Distance(startMarker, endMarker);

            }
        }
        else
        {
            if(rigidbody_2d.position.x == rightPos)
            {
                isLeft = true;
                startMarker = new Vector2(rightPos, rigidbody_2d.position.y);
                endMarker = new Vector2(leftPos, rigidbody_2d.position.y);
                startTime = Time.time;
                journeyLength = Vector2.Distance(startMarker, endMarker);
            }
        }
    }
}
