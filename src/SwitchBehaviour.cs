/*
 * Pressure switch for a GateUpDown. A collision from an object whose tag is listed in tagActivator
 * shows the pressed sprite, plays the click when sound effects are on and opens the gate. That
 * object leaving restores the unpressed sprite and calls Close on the gate with 2f.
 */
using UnityEngine;

public class SwitchBehaviour : MonoBehaviour {
	public string pressed;
	public string unPressed;
	public GateUpDown gate;
	private SpriteRenderer spriteRenderer;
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
				gate.OpenUp ();
			}
		}
	}
	
	void OnCollisionExit2D(Collision2D coll) {
		for (int i=0; i < tagActivator.Length; i++) {
			if (coll.gameObject.tag.Equals(tagActivator[i])) {
				spriteRenderer.sprite = Resources.Load<Sprite>("switch/" + unPressed);
				gate.Close (2f);
			}
		}
	}
}
