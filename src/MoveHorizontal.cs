/*
 * Slides an object along x from where it is placed to endPos at constant speed, but only while
 * isActive is set. Activate switches it on and restarts the clock. At endPos it jumps back to
 * startPos and slides again if isLoop is set; otherwise it removes this component and stays put.
 */
using UnityEngine;

public class MoveHorizontal : MonoBehaviour
{
  public float speed = 1.0f;
  public float startPos;
  public float endPos;
  public bool isLoop;
  public bool isActive;

  private Vector3 startMarker;
  private Vector3 endMarker;
  private float startTime;
  private float journeyLength;


  void Start ()
  {
    startMarker = new Vector3 (transform.position.x, transform.position.y, transform.position.z);
    endMarker = new Vector3 (endPos, transform.position.y, transform.position.z);

    // Keep a note of the time the movement started.
    startTime = Time.time;

    journeyLength = Vector3.Distance (startMarker, endMarker);

  }

  void FixedUpdate ()
  {
    if (isActive)
    {
      float distCovered = (Time.time - startTime) * speed;
      // Lerp clamps the fraction past 1, so x settles exactly on endPos and the check below can
      // match.
      float fracJourney = distCovered / journeyLength;
      transform.position = Vector3.Lerp (startMarker, endMarker, fracJourney);

      if (transform.position.x == endPos)
      {

        if (isLoop)
        {
          transform.position = new Vector3 (startPos, transform.position.y, transform.position.z);

          startMarker = new Vector3 (startPos, transform.position.y, transform.position.z);
          endMarker = new Vector3 (endPos, transform.position.y, transform.position.z);

          // Keep a note of the time the movement started.
          startTime = Time.time;

          journeyLength = Vector3.Distance (startMarker, endMarker);

        }
        else
        {
          // Removes only this script, not the game object.
          Destroy (this);
        }
      }
    }
  }

  public void Activate ()
  {
    isActive = true;
    // Restarting the clock keeps time spent inactive from counting as distance already covered.
    startTime = Time.time;
  }
}
