/*
 * Moves the object vertically in local space to topPos or bottomPos at constant speed. MoveUp or
 * MoveDown captures the current position, the target and the start time, and Update lerps between
 * them. isActive is private, so motion starts only through those calls.
 */
using UnityEngine;

public class MoveUpDownControlled2 : MonoBehaviour {
	public float speed = 1f;
	public float bottomPos;
	public float topPos;
	private bool isActive;
	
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
			float distCovered = (Time.time - startTime) * speed;
			// Speed 1 over a 4-unit rise gives a fraction of 0.25 after one second. Lerp clamps
			// values above 1, so the last frame lands exactly on the target.
			float fracJourney = distCovered / journeyLength;
			transform.localPosition = Vector3.Lerp (startMarker, endMarker, fracJourney);
			if (fracJourney >= 1) {
				isActive = false;
			}
		}
	}
	
	public void MoveUp() {
		if (this.transform.localPosition.y < topPos) {
			startMarker = new Vector3(this.transform.localPosition.x, this.transform.localPosition.y,
			                          this.transform.localPosition.z);
			endMarker = new Vector3(this.transform.localPosition.x, topPos, 
			                        this.transform.localPosition.z);
			journeyLength = Vector3.Distance(startMarker, endMarker);
			isActive = true;
			startTime = Time.time;
		}
	}
	
	public void MoveDown() {
		// A call made mid-journey restarts from the current position, so a reversal covers only
		// the remaining distance.
		if (this.transform.localPosition.y > bottomPos) {
			startMarker = new Vector3(this.transform.localPosition.x, this.transform.localPosition.y, 
			                          this.transform.localPosition.z);
			endMarker = new Vector3(this.transform.localPosition.x, bottomPos,
			                        this.transform.localPosition.z);
			journeyLength = Vector3.Distance(startMarker, endMarker);
			isActive = true;
			startTime = Time.time;
		}
	}
}
