/*
 * A play button that sizes itself to the screen, swaps its Image between pressed and released
 * sprites from the UI/button_rect sheet on pointer events, and on StartGame heads to world select
 * through the loading scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonPlayBehaviour : MonoBehaviour {

	public int releasedIndex;
	public int pressedIndex;
	private Sprite spriteReleased;
	private Sprite spritePressed;
	private Image image;

	
	void Awake() {
		// Both inspector indices must lie within the number of sprites found at this path.
		Sprite[] spriteImages = Resources.LoadAll<Sprite> ("UI/button_rect");
		spritePressed = spriteImages [pressedIndex];
		spriteReleased = spriteImages [releasedIndex];
	}

	// Use this for initialization
	void Start () {
		GameData.LoadData();
		image = GetComponent<Image> ();

		float heightLength = Screen.height/10;

		RectTransform rectTransform = GetComponent<RectTransform> ();

		rectTransform.sizeDelta = new Vector2(heightLength*6, heightLength*2);
		rectTransform.anchoredPosition = new Vector3  (
			0,
			rectTransform.sizeDelta.y*1.5f,
			60.0f
		);
		
		
		// The label font is 70 percent of the button height: a 1080-pixel screen gives a 648 by
		// 216 button and font size 151.
		transform.GetChild (0).gameObject.GetComponent<Text>().fontSize
			= (int)(rectTransform.sizeDelta.y * 0.7f);
	}
	
	public void StartGame() {
		RunTimeData.targetScene = "WorldSelect";
		Application.LoadLevel ("loading");
	}

	public void OnPointerDown() {
		image.sprite = spritePressed;
	}

	public void OnPointerUp() {
		image.sprite = spriteReleased;
	}
}
