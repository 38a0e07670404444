/*
 * Slides a 2D physics body straight down from where it starts to bottomPos at constant speed. It
 * then jumps to topPos and slides down again, without end.
 */
using UnityEngine;

public class MoveDownPhysics : MonoBehaviour
{
  public float speed = 1.0f;
  public float topPos;
  public float bottomPos;

  private Vector2 startMarker;
  private Vector2 endMarker;
  private float startTime;
  private float journeyLength;
  private Rigidbody2D rigidbody_2d;

  // Use this for initialization
  void Start ()
  {
    rigidbody_2d = GetComponent<Rigidbody2D>();

    startMarker = new Vector2 (transform.position.x, transform.position.y);
    endMarker = new Vector2 (transform.position.x, bottomPos);

    // Keep a note of the time the movement started.
    startTime = Time.time;

    journeyLength = Vector2.Distance (startMarker, endMarker);

  }

  void FixedUpdate ()
  {
    float distCovered = (Time.time - startTime) * speed;
    // Fraction of the path done: with start y 5, bottomPos -3 and speed 2, journeyLength is 8, and
    // after 2 s the fraction is 0.5, which gives y 1.
    float fracJourney = distCovered / journeyLength;
    rigidbody_2d.MovePosition(Vector2.Lerp (startMarker, endMarker, fracJourney));

    // Lerp clamps the fraction at 1, so the body ends exactly on bottomPos once the time runs out.
    if (rigidbody_2d.position.y == bottomPos)
    {
      rigidbody_2d.position = new Vector2 (transform.position.x, topPos);

      startMarker = new Vector2 (transform.position.x, topPos);
      endMarker = new Vector2 (transform.position.x, bottomPos);

      // Keep a note of the time the movement started.
      startTime = Time.time;

      journeyLength = Vector2.Distance (startMarker, endMarker);
    }
  }
}
