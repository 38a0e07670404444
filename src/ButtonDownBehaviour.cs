/*
 * Sizes a square button as the fraction size of the screen height, places it near the bottom-right
 * and draws it at half opacity.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonDownBehaviour : MonoBehaviour {

    public float size;

	// Use this for initialization
	void Start () {
        RectTransform rectTransform = GetComponent<RectTransform>();
        float setSize = Screen.height * size;
        rectTransform.sizeDelta = new Vector2(setSize, setSize);
        // With a centred anchor, its centre sits 1.6 sizes in from the right edge and 0.6 sizes
        // above the bottom. This mirrors the right-arrow button on the left side.
        rectTransform.anchoredPosition = new Vector3(Screen.width / 2 - setSize * 1.6f, -(Screen.height / 2 - setSize * 0.6f), 60);
        Image _image = gameObject.GetComponent<Image>();
        _image.color = new Color(1, 1, 1, 0.5f);
	}
}
