/*
 * When an object tagged "player" enters this trigger, it enables the movement component on each
 * listed platform. It then destroys this trigger's game object so it fires only once.
 */
using UnityEngine;

public class PlatformActivator : MonoBehaviour {

	public GameObject[] platformObject;

	// Use this for initialization
	void Start () {
		
	}

	private void OnTriggerEnter2D (Collider2D coll)
	{
		if (coll.gameObject.tag.Equals ("player")) {
			// The single-item branch and the loop do the same work; an empty array enables
			// nothing, but the trigger is still destroyed.
			if (platformObject.Length == 1) {

				if (platformObject [0].GetComponent<MoveLeftRightPhysic2> () != null) {
					platformObject [0].GetComponent<MoveLeftRightPhysic2> ().enabled = true;
				} else if (platformObject [0].GetComponent<MoveVerticalPhysics> () != null) {
					platformObject [0].GetComponent<MoveVerticalPhysics> ().enabled = true;
				} else if (platformObject [0].GetComponent<MoveVertical> () != null) {
					platformObject [0].GetComponent<MoveVertical> ().enabled = true;
				} else if (platformObject [0].GetComponent<RotateAroundPhysics> () != null) {
					platformObject [0].GetComponent<RotateAroundPhysics> ().enabled = true;
				}
			} else {

				for (int i = 0; i < platformObject.Length; i++) {

					// Only the first component found in this order is enabled per platform, so a
					// platform carrying several of these types gets just one turned on.
					if (platformObject [i].GetComponent<MoveLeftRightPhysic2> () != null) {
						platformObject [i].GetComponent<MoveLeftRightPhysic2> ().enabled = true;
					} else if (platformObject [i].GetComponent<MoveVerticalPhysics> () != null) {
						platformObject [i].GetComponent<MoveVerticalPhysics> ().enabled = true;
					} else if (platformObject [i].GetComponent<MoveVertical> () != null) {
						platformObject [i].GetComponent<MoveVertical> ().enabled = true;
					} else if (platformObject [i].GetComponent<RotateAroundPhysics> () != null) {
						platformObject [i].GetComponent<RotateAroundPhysics> ().enabled = true;
					}
				}
			}
			Destroy (this.gameObject);
		}
	}
}
