/*
 * Slides a 2D physics body straight up from where it starts to topPos at constant speed. It then
 * jumps to bottomPos and slides up again, without end.
 */
using UnityEngine;

public class MoveUpPhysics : MonoBehaviour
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

    startMarker = new Vector2 (rigidbody_2d.position.x, rigidbody_2d.position.y);
    endMarker = new Vector2 (rigidbody_2d.position.x, topPos);

    // Keep a note of the time the movement started.
    startTime = Time.time;

    journeyLength = Vector2.Distance (startMarker, endMarker);

  }

  void FixedUpdate()
  {
    float distCovered = (Time.time - startTime) * speed;
    // With speed 1 and a path of 4 units, the body is halfway after 2 s.
    float fracJourney = distCovered / journeyLength;
    rigidbody_2d.MovePosition(Vector2.Lerp (startMarker, endMarker, fracJourney));

    // Lerp stops at the end marker, so y becomes exactly topPos once the fraction reaches 1.
    if (rigidbody_2d.position.y == topPos)
    {
      rigidbody_2d.position = new Vector2 (rigidbody_2d.position.x, bottomPos);

      startMarker = new Vector2 (transform.position.x, bottomPos);
      endMarker = new Vector2 (transform.position.x, topPos);

      // Keep a note of the time the movement started.
      startTime = Time.time;

      journeyLength = Vector2.Distance (startMarker, endMarker);
    }
  }
}
