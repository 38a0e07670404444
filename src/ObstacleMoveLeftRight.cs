/*
 * Moves an object back and forth along x between leftPos and rightPos at constant speed, every
 * frame. isLeft holds the current direction, and true means heading to leftPos. At each target the
 * markers swap, the clock restarts and the flag flips.
 */
using UnityEngine;

public class ObstacleMoveLeftRight : MonoBehaviour
{
  public float speed = 1.0f;
  public float leftPos;
  public float rightPos;
  public bool isLeft;

  private Vector3 startMarker;
  private Vector3 endMarker;
  private float startTime;
  private float journeyLength;

  // Use this for initialization
  void Start ()
  {
    startMarker = new Vector3 (transform.position.x, transform.position.y, transform.position.z);

    // The first leg starts from the placed position, so it can be shorter than the later legs
    // between the two ends.
    if (isLeft)
    {
      endMarker = new Vector3 (leftPos, transform.position.y, transform.position.z);

      // Keep a note of the time the movement started.
      startTime = Time.time;

      journeyLength = Vector3.Distance (startMarker, endMarker);
    }
    else
    {
      endMarker = new Vector3 (rightPos, transform.position.y, transform.position.z);  

      // Keep a note of the time the movement started.
      startTime = Time.time;

      journeyLength = Vector3.Distance (startMarker, endMarker);
    }
  }

  // Update is called once per frame
  void Update ()
  {
    float distCovered = (Time.time - startTime) * speed;
    float fracJourney = distCovered / journeyLength;
    // Lerp clamps the fraction at 1, which leaves x exactly on the target and lets the equality
    // checks below fire.
    transform.position = Vector3.Lerp (startMarker, endMarker, fracJourney);

    if (isLeft)
    {
      if (transform.position.x == leftPos)
      {
        isLeft = false;

        // Later legs span the full gap: with leftPos -2, rightPos 3 and speed 1, each trip takes 5
        // seconds.
        startMarker = new Vector3 (leftPos, transform.position.y, transform.position.z);  
        endMarker = new Vector3 (rightPos, transform.position.y, transform.position.z);

        // Keep a note of the time the movement started.
        startTime = Time.time;

        journeyLength = Vector3.Distance (startMarker, endMarker);
      }
    }
    else
    {
      if (transform.position.x == rightPos)
      {
        isLeft = true;

        startMarker = new Vector3 (rightPos, transform.position.y, transform.position.z);  
        endMarker = new Vector3 (leftPos, transform.position.y, transform.position.z);

        // Keep a note of the time the movement started.
        startTime = Time.time;

        journeyLength = Vector3.Distance (startMarker, endMarker);
      }
    }
  }
}
