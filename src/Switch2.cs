/*
 * Pressure switch that starts or stops rotation of controlledObject and its children. When a
 * collider whose tag is in tagActivator touches it, it shows the pressed sprite from the switch
 * resources folder and plays its sound if GameData allows. It then enables every
 * RotatePhysicsBehaviour there with the direction from isClockWise. When that collider leaves, it
 * shows the unpressed sprite and disables them.
 */
using UnityEngine;

public class Switch2 : MonoBehaviour {
	private SpriteRenderer spriteRenderer;
	public string pressed;
	public string unPressed;
	public GameObject controlledObject;
	public string[] tagActivator;
	public bool isClockWise;
	
	// Use this for initialization
	void Start () {
		spriteRenderer = GetComponent<SpriteRenderer> ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnCollisionEnter2D(Collision2D coll) {
		// Tags must match exactly; a tag listed twice runs the actions twice.
		for (int i=0; i < tagActivator.Length; i++) {
			if (coll.gameObject.tag.Equals(tagActivator[i])) {
				spriteRenderer.sprite = Resources.Load<Sprite>("switch/" + pressed);
				if (GameData.IsPlaySoundEffect()) {
					GetComponent<AudioSource>().Play();
				}
				RotatePhysicsBehaviour [] scripts = controlledObject.transform
					.GetComponentsInChildren<RotatePhysicsBehaviour>();
				foreach (RotatePhysicsBehaviour script in scripts) {
					script.isRight = isClockWise;
					script.enabled = true;
				}
			}
		}
	}
	
	void OnCollisionExit2D(Collision2D coll) {
		for (int i=0; i < tagActivator.Length; i++) {
			if (coll.gameObject.tag.Equals(tagActivator[i])) {
				spriteRenderer.sprite = Resources.Load<Sprite>("switch/" + unPressed);
				RotatePhysicsBehaviour [] scripts = controlledObject.transform
					.GetComponentsInChildren<RotatePhysicsBehaviour>();
				foreach (RotatePhysicsBehaviour script in scripts) {
					script.isRight = isClockWise;
					script.enabled = false;
				}
			}
		}
	}
}
