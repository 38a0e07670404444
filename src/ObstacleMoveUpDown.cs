/*
 * Bounces the object up and down in its parent's local space between bottomPos and topPos, using
 * upSpeed while rising and downSpeed while falling. Start aims the first leg from the current
 * local position toward the bound chosen by isUpDirection. FixedUpdate interpolates by elapsed
 * time and, once a bound is reached, flips the direction and starts the next leg from there.
 */
using UnityEngine;

public class ObstacleMoveUpDown : MonoBehaviour {

    public float topPos;
    public float bottomPos;
    public float upSpeed = 1.0f;
    public float downSpeed = 1.0f;
    public bool isUpDirection;

    private Vector3 startMarker;
    private Vector3 endMarker;
    private float speed;
    private float startTime;
    private float journeyLength;

    void Start () {
        if (isUpDirection) {
            speed = upSpeed;
            startMarker = new Vector3 (transform.localPosition.x, transform.localPosition.y, transform.localPosition.z);
            endMarker = new Vector3 (transform.localPosition.x, topPos, transform.localPosition.z);
            
        } else {
            speed = downSpeed;
            startMarker = new Vector3 (transform.localPosition.x, transform.localPosition.y, transform.localPosition.z);
            endMarker = new Vector3 (transform.localPosition.x, bottomPos, transform.localPosition.z);
        }

		startTime = Time.time;

		journeyLength = Vector3.Distance(startMarker, endMarker);
	}

	void FixedUpdate() {
		float distCovered = (Time.time - startTime) * speed;

		// With a start y of 0, topPos 3 and upSpeed 1.5, the fraction is 0.5 after 1 s and reaches
		// 1 after 2 s.
		float fracJounary = distCovered / journeyLength;

        transform.localPosition = Vector3.Lerp (startMarker, endMarker, fracJounary);

        if (isUpDirection) {
            // The exact comparison works because Vector3.Lerp clamps the fraction, leaving y
            // exactly on the bound once the leg is done.
            if (transform.localPosition.y == topPos) {                
                speed = downSpeed;
                isUpDirection = false;
                startMarker = new Vector3 (transform.localPosition.x, transform.localPosition.y, transform.localPosition.z);
                endMarker = new Vector3 (transform.localPosition.x, bottomPos, transform.localPosition.z);

                startTime = Time.time;

                journeyLength = Vector3.Distance (startMarker, endMarker);
            }
        } else {
            if (transform.localPosition.y == bottomPos) {
                speed = upSpeed;
                isUpDirection = true;
                startMarker = new Vector3 (transform.localPosition.x, transform.localPosition.y, transform.localPosition.z);
                endMarker = new Vector3 (transform.localPosition.x, topPos, transform.localPosition.z);

                startTime = Time.time;

                journeyLength = Vector3.Distance (startMarker, endMarker);
            }
        }
    }
}
