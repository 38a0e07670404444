using UnityEngine;

/// <summary>
/// Swings an object about z between minAngle and maxAngle; isLeft set means it is turning toward
/// maxAngle. When a swing ends, the current rotation becomes the new start and the target switches
/// to the other angle.
/// </summary>
public class RotateLeftRight : MonoBehaviour
{
  public float speed = 1.0f;
  public float maxAngle;
  public float minAngle;

  private Quaternion from;
  private Quaternion to;
  public bool isLeft;

  private float startTime;
  private float timer;
  private float journeyLong;
  private float fracJourney;


  // Use this for initialization
  void Start ()
  {
    if (isLeft)
    {
      from = transform.rotation;
      to = Quaternion.Euler(new Vector3(0, 0, maxAngle));
      // journeyLong is the angle in degrees left to turn, so speed is in degrees per second: from
      // 10 to maxAngle 40 at speed 15, the swing takes 2 s.
      journeyLong = Mathf.DeltaAngle(transform.rotation.eulerAngles.z, maxAngle);
    }
    else
    {
      from = transform.rotation;
      to = Quaternion.Euler(new Vector3(0, 0, minAngle));
      journeyLong = Mathf.DeltaAngle(minAngle, transform.rotation.eulerAngles.z);
    }

    startTime = Time.time;
  }

  // Update is called once per frame
  void Update ()
  {
    timer = (Time.time - startTime) * speed;
    fracJourney = timer/journeyLong;
    transform.rotation = Quaternion.Lerp (from, to, fracJourney);

    // Quaternion.Lerp clamps the fraction, so the rotation already sits at the target when this
    // passes 1.
    if (fracJourney >= 1)
    {
      if (isLeft)
      {
        isLeft = false;

        from = transform.rotation;
        to = Quaternion.Euler(new Vector3(0, 0, minAngle));
        journeyLong = Mathf.DeltaAngle(minAngle, transform.rotation.eulerAngles.z);
      }
      else
      {
        isLeft = true;

        from = transform.rotation;
        to = Quaternion.Euler(new Vector3(0, 0, maxAngle));
        journeyLong = Mathf.DeltaAngle(transform.rotation.eulerAngles.z, maxAngle);
      }

      startTime = Time.time;
    }
  }
}
