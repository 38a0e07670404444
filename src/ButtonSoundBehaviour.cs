/*
 * A sound toggle: clicking flips the sound setting in GameData, starts the main menu music or
 * stops music, and shows one of four sprites chosen by the setting and by whether the pointer is
 * down.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonSoundBehaviour : MonoBehaviour {
	
	private Sprite spriteOnPressed;
	private Sprite spriteOnReleased;
	private Sprite spriteOffPressed;
	private Sprite spriteOffReleased;
	
	
	void Awake() {
		// Uses sprites 6 to 9 of the UI/button_square sheet, so the sheet needs at least ten
		// sprites.
		Sprite[] spriteImages = Resources.LoadAll<Sprite> ("UI/button_square");
		spriteOnPressed = spriteImages[9];
		spriteOnReleased = spriteImages[8];
		spriteOffPressed = spriteImages[7];
		spriteOffReleased = spriteImages[6];
	}


	private Image image;
	
	// Use this for initialization
	void Start () {
		RectTransform rectTransform = GetComponent<RectTransform> ();
		float heightLength = Screen.height/10;
		float sizeLength = heightLength*2;

		rectTransform.sizeDelta = new Vector2 (sizeLength, sizeLength);

		rectTransform.anchoredPosition = new Vector3 (
			-(sizeLength*0.6f),
			sizeLength*0.6f,
			60.0f
		);

		// At start only the off state swaps the sprite; the on state keeps the image the Button
		// already shows.
		if (!GameData.IsPlaySoundEffect()) {
			gameObject.GetComponent<Button>().image.sprite = spriteOffReleased;
		}
	}

	public void OnClick() {
		// The setting is flipped first, so the check below reads the new value.
		GameData.SetPlaySoundEffect(!GameData.IsPlaySoundEffect());
		if(GameData.IsPlaySoundEffect()) {
			gameObject.GetComponent<Button>().image.sprite = spriteOnReleased;
			GameData.PlayMainMenuMusic();
		}
		else {
			gameObject.GetComponent<Button>().image.sprite = spriteOffReleased;
			GameData.StopMusic();
		}
	}
	
	public void OnPointerDown() {
		if (GameData.IsPlaySoundEffect ()) {
			gameObject.GetComponent<Button> ().image.sprite = spriteOnPressed;
		} else {
			gameObject.GetComponent<Button> ().image.sprite = spriteOffPressed;
		}
	}
	
	public void OnPointerUp() {
		if (GameData.IsPlaySoundEffect ()) {
			gameObject.GetComponent<Button> ().image.sprite = spriteOnReleased;
		} else {
			gameObject.GetComponent<Button> ().image.sprite = spriteOffReleased;
		}
	}

}
