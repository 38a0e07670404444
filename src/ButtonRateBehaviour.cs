/*
 * A square rate button, a fifth of the screen height on each side and offset by 0.6 of its size
 * from its anchor, that opens a fixed market URI through Application.OpenURL and swaps its Button
 * image between pressed and released sprites.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonRateBehaviour : MonoBehaviour {

	private Sprite spritePressed;
	private Sprite spriteReleased;
	private Image image;

	void Awake() {
		// Sprites 3 and 2 of the UI/button_square sheet are the pressed and released faces, so the
		// sheet needs at least four sprites.
		Sprite[] spriteImages = Resources.LoadAll<Sprite> ("UI/button_square");
		spritePressed = spriteImages [3];
		spriteReleased = spriteImages [2];
	}
	
	// Use this for initialization
	void Start () {
		RectTransform rectTransform = GetComponent<RectTransform>();
		float cellLength = Screen.height/10;
		float sizeLength = cellLength*2;
		rectTransform.sizeDelta = new Vector2 (sizeLength, sizeLength);
		
		rectTransform.anchoredPosition = new Vector3 (
			sizeLength*0.6f,
			sizeLength*0.6f,
			60.0f
		);
	}

	public void OnClick() {
		Application.OpenURL("market://details?id=com.dordetor.adventureworld");
	}
	
	public void OnPointerDown() {
		if (GameData.IsPlaySoundEffect ()) {
			gameObject.GetComponent<Button> ().image.sprite = spritePressed;
		} else {
			gameObject.GetComponent<Button> ().image.sprite = spritePressed;
		}
	}
	
	public void OnPointerUp() {
		if (GameData.IsPlaySoundEffect ()) {
			gameObject.GetComponent<Button> ().image.sprite = spriteReleased;
		} else {
			gameObject.GetComponent<Button> ().image.sprite = spriteReleased;
		}
	}
	
}
