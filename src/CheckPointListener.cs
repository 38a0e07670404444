/*
 * Records a checkpoint when an object tagged "player" enters this trigger. The position is stored
 * in RunTimeData with z fixed at -1.
 */
using UnityEngine;

public class CheckPointListener : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter2D(Collider2D coll) {
		// This log runs for any collider, not only the player.
		Debug.Log ("check point reached");

		if (coll.gameObject.tag.Equals ("player")) {
			RunTimeData.isCheckPointReached = true;
			RunTimeData.checkPointPosition = new Vector3(this.transform.position.x, this.transform.position.y, -1f);
		}
	}
}
