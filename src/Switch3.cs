/*
 * Pressure switch for a PhysicsLeftRightControlled platform. An activator-tagged collider arriving
 * shows the pressed sprite, plays the sound if enabled and sends the platform right. The same
 * collider leaving shows the unpressed sprite and sends the platform left.
 */
using UnityEngine;

public class Switch3 : MonoBehaviour {
	private SpriteRenderer spriteRenderer;
	public string pressed;
	public string unPressed;
	public PhysicsLeftRightControlled controlledPhysics;
	public string[] tagActivator;
	
	// Use this for initialization
	void Start () {
		spriteRenderer = GetComponent<SpriteRenderer> ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnCollisionEnter2D(Collision2D coll) {
		for (int i=0; i < tagActivator.Length; i++) {
			if (coll.gameObject.tag.Equals(tagActivator[i])) {
				spriteRenderer.sprite = Resources.Load<Sprite>("switch/" + pressed);
				if (GameData.IsPlaySoundEffect()) {
					GetComponent<AudioSource>().Play();
				}
				controlledPhysics.MoveRight();
			}
		}
	}
	
	void OnCollisionExit2D(Collision2D coll) {
		for (int i=0; i < tagActivator.Length; i++) {
			if (coll.gameObject.tag.Equals(tagActivator[i])) {
				spriteRenderer.sprite = Resources.Load<Sprite>("switch/" + unPressed);
				// Each exit calls MoveLeft, even if another activator is still touching the
				// switch.
				controlledPhysics.MoveLeft();
			}
		}
	}
}
