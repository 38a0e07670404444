/*
 * A coin of the level. coinIndex is its place among the coin parent's children, as the scene sets
 * it. When an object tagged "player" enters its trigger it starts moving, and from then on flies
 * toward the collector, whose CoinDestroyer counts only moving coins.
 */
using UnityEngine;

public class CoinBehaviour : MonoBehaviour {

	public int coinIndex;
	public bool isMoving;
	public Transform collector;
	public float speed = 20f;

	// Update is called once per frame
	void Update () {
		if (isMoving) {
			transform.position = Vector3.MoveTowards(transform.position, collector.position, speed * Time.deltaTime);
		}
	}

	void OnTriggerEnter2D(Collider2D coll) {
		if (coll.gameObject.tag.Equals ("player")) {
			isMoving = true;
		}
	}
}
