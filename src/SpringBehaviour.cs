/*
 * Launches an object tagged "player" upward by adding forceValue to its body on contact, playing a
 * sound if effects are on. On separation it shows the sprung sprite and restores the resting
 * sprite after 0.5 s with Invoke. Both sprites load from Resources in Start.
 */
using UnityEngine;

public class SpringBehaviour : MonoBehaviour {

	public float forceValue;
	SpriteRenderer spriteRenderer;
	Sprite sprite1, sprite2;

	// Use this for initialization
	void Start () {
		spriteRenderer = GetComponent<SpriteRenderer>();
		sprite1 = Resources.Load<Sprite>("sprite/spring/spring");
		sprite2 = Resources.Load<Sprite>("sprite/spring/sprung");
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnCollisionEnter2D(Collision2D coll) {
		if (coll.gameObject.tag.Equals("player")) {
			// Uses the default force mode, so forceValue acts as a force for one physics step
			// rather than an impulse.
			coll.gameObject.GetComponent<Rigidbody2D>().AddForce(new Vector2(0f, forceValue));
			if (GameData.IsPlaySoundEffect()) {
				GetComponent<AudioSource>().Play();
			}
		}
	}

	void OnCollisionExit2D(Collision2D coll) {
		if (coll.gameObject.tag.Equals("player")) {
			spriteRenderer.sprite = sprite2;
			Invoke("ChangeSprite", 0.5f);
		}
	}

	void ChangeSprite() {
		spriteRenderer.sprite = sprite1;
	}
}
