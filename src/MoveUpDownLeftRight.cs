/*
 * Moves the object along x and y at once, each axis bouncing between its two bounds on its own
 * timer. Start aims each axis from the current position toward the bound picked by isLeft and
 * isTop. Update places each axis by elapsed time times speed over the leg length, and at the end
 * of a leg flips the flag and starts the next leg from where the object stands. z never changes.
 */
using UnityEngine;

public class MoveUpDownLeftRight : MonoBehaviour {
	public bool isLeft;
	public bool isTop;

	public float leftPos;
	public float rightPos;
	public float topPos;
	public float bottomPos;
	public float speed_X;
	public float speed_Y;

	private float current_X;
	private float current_Y;

	private float start_X;
	private float start_Y;

	private float end_X;
	private float end_Y;

	private float startTimeX;
	private float startTimeY;

	private float journeyLength_X;
	private float journeyLength_Y;

	private float distCovered_X;
	private float distCovered_Y;

	private float fracJourney_X;
	private float fracJourney_Y;

	// Use this for initialization
	void Start () {
		start_X = this.gameObject.transform.position.x;
		start_Y = this.gameObject.transform.position.y;
		startTimeX = startTimeY = Time.time;

		if (isTop) {
			journeyLength_Y = topPos - this.gameObject.transform.position.y;
			end_Y = topPos;
		} else {
			journeyLength_Y = (this.gameObject.transform.position.y - bottomPos);
			end_Y = bottomPos;
		}

		if (isLeft) {
			journeyLength_X = (this.gameObject.transform.position.x - leftPos);
			end_X = leftPos;
		} else {
			journeyLength_X = rightPos - this.gameObject.transform.position.x;
			end_X = rightPos;
		}
	}
	
	// Update is called once per frame
	void Update () {
		// speed_X is in units per second: with start 0, rightPos 4 and speed 2, after 1 s
		// distCovered is 2, fracJourney is 0.5 and x is 2; at 2 s the fraction reaches 1 and the
		// leg ends.
		distCovered_X = (Time.time - startTimeX) * speed_X;
		fracJourney_X = distCovered_X / journeyLength_X;
		current_X = Mathf.Lerp (start_X, end_X, fracJourney_X);

		distCovered_Y = (Time.time - startTimeY) * speed_Y;
		fracJourney_Y = distCovered_Y / journeyLength_Y;
		current_Y = Mathf.Lerp (start_Y, end_Y, fracJourney_Y);

		this.gameObject.transform.position = new Vector3 (current_X, current_Y, this.gameObject.transform.position.z);

		// Mathf.Lerp clamps the fraction, so a late frame still leaves the object exactly on the
		// bound, and the new leg starts from there.
		if (fracJourney_X >= 1.0f) {
			if (isLeft) {
				isLeft = false;
				journeyLength_X = rightPos - this.gameObject.transform.position.x;
				end_X = rightPos;
			} else {
				isLeft = true;
				journeyLength_X = this.gameObject.transform.position.x - leftPos;
				end_X = leftPos;
			}

			start_X = this.gameObject.transform.position.x;
			startTimeX = Time.time;
		}
			
		if (fracJourney_Y >= 1.0f) {
			if (isTop) {
				isTop = false;
				journeyLength_Y = this.gameObject.transform.position.y - bottomPos;
				end_Y = bottomPos;
			} else {
				isTop = true;
				journeyLength_Y = topPos - this.gameObject.transform.position.y;
				end_Y = topPos;
			}

			start_Y = this.gameObject.transform.position.y;
			startTimeY = Time.time;
		}
	}
}
