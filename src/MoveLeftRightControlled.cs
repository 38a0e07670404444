/*
 * Slides the object along its local x axis to leftPos or rightPos at a constant speed. MoveLeft or
 * MoveRight records the current position as the start, the limit as the end, and the current time.
 * Update then interpolates between them each frame until the journey fraction reaches 1.
 */
using UnityEngine;

public class MoveLeftRightControlled : MonoBehaviour {
	public float speed = 1f;
	public float leftPos;
	public float rightPos;
	public bool isActive;
	
	private Vector3 startMarker;
	private Vector3 endMarker;
	private float startTime;
	private float journeyLength;
	
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		if (isActive) {
			// Distance comes from elapsed time. With speed 2 and a 3-unit journey, the fraction is
			// 0.5 after 0.75 s.
			float distCovered = (Time.time - startTime) * speed;
			float fracJourney = distCovered / journeyLength;
			transform.localPosition = Vector3.Lerp (startMarker, endMarker, fracJourney);
			if (fracJourney >= 1) {
				isActive = false;
			}
		}
	}
	
	public void MoveLeft() {
		// The call is ignored when the object is already at or past the limit, which also keeps
		// journeyLength above zero.
		if (this.transform.localPosition.x > leftPos) {
			startMarker = new Vector3(this.transform.localPosition.x, this.transform.localPosition.y,
			                          this.transform.localPosition.z);
			endMarker = new Vector3(leftPos, this.transform.localPosition.y, 
			                          this.transform.localPosition.z);
			journeyLength = Vector3.Distance(startMarker, endMarker);
			isActive = true;
			startTime = Time.time;
		}
	}
	
	public void MoveRight() {
		if (this.transform.localPosition.x < rightPos) {
			startMarker = new Vector3(this.transform.localPosition.x, this.transform.localPosition.y, 
			                          this.transform.localPosition.z);
			endMarker = new Vector3(rightPos, this.transform.localPosition.y,
			                          this.transform.localPosition.z);
			journeyLength = Vector3.Distance(startMarker, endMarker);
			isActive = true;
			startTime = Time.time;
		}
	}
}
