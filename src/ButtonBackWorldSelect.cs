/*
 * Sizes a back button from the screen height and, when clicked, stores the main menu as the target
 * scene and loads the loading scene.
 */
using UnityEngine;

public class ButtonBackWorldSelect : MonoBehaviour {

	// Use this for initialization
	void Start () {
		RectTransform rectTransform = GetComponent<RectTransform>();
		// Integer division: a 1080-pixel screen gives 108, so the button is 194.4 by 108, offset
		// by 0.6 of its size from its anchor.
		float heightLength = Screen.height / 10;
		rectTransform.sizeDelta = new Vector2(heightLength*1.8f, heightLength);
		rectTransform.anchoredPosition = new Vector2(
			rectTransform.sizeDelta.x * 0.6f,
			-(rectTransform.sizeDelta.y * 0.6f)
		);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void OnClick() {
		RunTimeData.targetScene = "main_menu";
		Application.LoadLevel("loading");
	}
}
