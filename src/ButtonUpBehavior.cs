/*
 * Sizes a square button to size times the screen height, offsets it from its anchor by amounts
 * derived from the screen size, and tints it white at half alpha.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonUpBehavior : MonoBehaviour {

	public float size;

	// Use this for initialization
	void Start () {
		RectTransform rectTransform = GetComponent<RectTransform> ();
		float widthLength = Screen.height*size;
		rectTransform.sizeDelta = new Vector2(widthLength, widthLength);
		rectTransform.anchoredPosition = new Vector2((Screen.width/2) - widthLength/2, -(Screen.height/2-widthLength*0.6f));

		Image titleImage = gameObject.GetComponent<Image> ();
		titleImage.color = new Color (1, 1, 1, 0.5f);
	}
}
