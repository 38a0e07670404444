/*
 * Moves the object vertically from where it starts toward endPos at speed units per second while
 * isActive is set. On arrival it either jumps back to startPos and runs again when isLoop is set,
 * or removes this component. Activate turns motion on and restarts the timer so the trip is
 * measured from activation.
 */
using UnityEngine;

public class MoveVertical : MonoBehaviour {

    public float startPos;
    public float endPos;

    public float speed = 1.0f;
    public bool isLoop;
    public bool isActive;

    private Vector3 startMarker;
    private Vector3 endMarker;
    private float startTime;
    private float journeyLength;

    void Start () {
        startMarker = new Vector3 (transform.position.x, transform.position.y, transform.position.z);
        endMarker = new Vector3 (transform.position.x, endPos, transform.position.z);

		startTime = Time.time;

		journeyLength = Vector3.Distance (startMarker, endMarker);
	}

	void FixedUpdate () {
        if (isActive) {
            float distCovered = (Time.time - startTime) * speed;

            float fracJounary = distCovered / journeyLength;

            // Vector3.Lerp clamps the fraction, so the position lands exactly on endMarker, which
            // lets the exact y comparison below detect arrival.
            transform.position = Vector3.Lerp (startMarker, endMarker, fracJounary);

            if (transform.position.y == endPos) {
                if (isLoop) {

                    transform.position = new Vector3 (transform.position.x, startPos, transform.position.z);

                    startMarker = new Vector3 (transform.position.x, startPos, transform.position.z);
                    endMarker = new Vector3 (transform.position.x, endPos, transform.position.z);

                    startTime = Time.time;

                    journeyLength = Vector3.Distance (startMarker, endMarker);
                } else {
                    Destroy (this);
                }
            }
        }
    }

    public void Activate () {
        isActive = true;
        startTime = Time.time;
    }
}
