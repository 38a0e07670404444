/*
 * Sizes a square button as size times the screen height, places it flush against the left edge
 * near the bottom and draws it at half opacity.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonLeftBehaviour : MonoBehaviour {

    public float size;
	
	// Use this for initialization
	void Start () {
        RectTransform rectTransform = GetComponent<RectTransform>();
        float setSize = Screen.height * size;
        rectTransform.sizeDelta = new Vector2(setSize, setSize);
        // Centred half a size from the left, it spans 0 to 1 size. The right button, centred at
        // 1.6, spans 1.1 to 2.1, so a tenth of a size separates them.
        rectTransform.anchoredPosition = new Vector3(-(Screen.width / 2 - setSize / 2), -(Screen.height / 2 - setSize * 0.6f), 60);
        Image _image = gameObject.GetComponent<Image>();
        _image.color = new Color(1, 1, 1, 0.5f);
	}
	
	// Update is called once per frame
	void Update () {
        
	}
}
