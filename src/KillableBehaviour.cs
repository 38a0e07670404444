/*
 * Lets the player stomp this object: each player collision pushes the player up and costs one
 * health point, and at zero the parent loses its behaviour, its body and its second child, this
 * collider is removed, and the parent fades out and is destroyed.
 */
using UnityEngine;
using System;

public class KillableBehaviour : MonoBehaviour {

	public int healthPoint = 1;
	public float speed = 1.0f;
	private const int Circle_Collider = 0;
	private const int Box_Collider = 1;
	private const int Edge_Collider = 2;
	private const int Polygon_Collider = 3;
	private bool isDying = false;
	private SpriteRenderer spriteRenderer;
	private Color32 startMarker;
	private Color32 endMarker;
	private float startTime;
	private bool isNotInitialized = true;

	// Use this for initialization
	void Start () {	
		startMarker = new Color32 (255, 255, 255, 255);
		endMarker = new Color32(255, 255, 255, 0);
	}
	
	// Update is called once per frame
	void Update () {	
		if (isDying) {
			float diffTime = Time.time - startTime;
			float lerp = diffTime * speed;
			// Lerp clamps its factor at 1, so with speed 1 the alpha reaches zero after one second
			// and Dead runs, and speed 2 takes half a second.
			spriteRenderer.color = Color32.Lerp(startMarker, endMarker, lerp);
			
			if(spriteRenderer.color.a==0) {
				Dead();
			}
		}

	}

	void OnCollisionEnter2D(Collision2D coll) {
		if (coll.gameObject.tag.Equals ("player")) {
			Rigidbody2D rigidBody2d = coll.gameObject.GetComponent<Rigidbody2D>();
			rigidBody2d.AddForce(new Vector2(0, 300));

			healthPoint--;
			if (healthPoint < 1) {
				// GetComponent<MonoBehaviour> removes the first MonoBehaviour found on the parent.
				Destroy (transform.parent.GetComponent<MonoBehaviour>());
				Destroy (transform.parent.GetComponent<Rigidbody2D>());

				Destroy (transform.parent.GetChild (1).gameObject);
				Destroy (gameObject.GetComponent<BoxCollider2D>());

				spriteRenderer = transform.parent.GetComponent<SpriteRenderer>();

				isDying = true;
				startTime = Time.time;
			}
		}

	}

	void Dead() {
		Destroy (transform.parent.gameObject);
	}
}
