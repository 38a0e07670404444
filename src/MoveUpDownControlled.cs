/*
 * Moves the object vertically in local space to topPos or bottomPos at constant speed,
 * interpolating in Update from the position and time captured by MoveUp or MoveDown. When a
 * journey completes it calls LeverMid on the assigned lever, so lever must be set before any move
 * finishes.
 */
using UnityEngine;

public class MoveUpDownControlled : MonoBehaviour {
	public float speed = 1f;
	public float bottomPos;
	public float topPos;
	public bool isActive;
	public LeverUpDown lever;
	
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
			float fracJourney = distCovered / journeyLength;
			transform.localPosition = Vector3.Lerp (startMarker, endMarker, fracJourney);
			if (fracJourney >= 1) {
				isActive = false;
				// Runs once per finished journey, because isActive is cleared just before.
				lever.LeverMid();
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
	
	/// <summary>
	/// Freezes the object wherever it is, without calling the lever.
	/// </summary>
	public void StopMove() {
		isActive = false;
	}
}
