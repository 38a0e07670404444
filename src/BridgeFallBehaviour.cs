/*
 * When the player enters this trigger, the bridge drops its child pieces one at a time in child
 * order by making each Rigidbody2D non-kinematic, with waitingTime seconds between drops.
 */
using UnityEngine;

public class BridgeFallBehaviour : MonoBehaviour {

	private GameObject[] gameObjectChild;
	private int childIndex = 0;
	public float waitingTime;
	private bool runTimer = false;
	/// <summary>
	/// The first piece falls 0.6 seconds after the trigger, and each later piece follows after
	/// waitingTime.
	/// </summary>
	private float timer = 0.6f;

	// Use this for initialization
	void Start () {
		gameObjectChild = new GameObject[transform.childCount];

		for (int i = 0; i < transform.childCount; i++) {
			gameObjectChild [i] = transform.GetChild (i).gameObject;
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (runTimer) {
			timer -= Time.deltaTime;
			if (timer < 0) {
				timer = waitingTime;

				gameObjectChild[childIndex].GetComponent<Rigidbody2D>().isKinematic = false;
				childIndex++;

				if(childIndex==gameObjectChild.Length) {
					runTimer = false;
				}
			}

		}
	}

	void OnTriggerEnter2D(Collider2D coll) {
		if (coll.gameObject.tag.Equals ("player")) {
			// Destroying the BoxCollider2D stops a second entry from restarting the sequence.
			Destroy (gameObject.GetComponent<BoxCollider2D>());
			runTimer = true;
		}
	}
}
