/*
 * Sizes a square button as size times the screen height, places it beside the left button near the
 * bottom-left and draws it at half opacity.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonRightBehaviour : MonoBehaviour {

    public float size;
	
	// Use this for initialization
	void Start () {
        RectTransform rectTransform = GetComponent<RectTransform>();
        float setSize = Screen.height * size;
        rectTransform.sizeDelta = new Vector2(setSize, setSize);
        // Its centre sits 1.6 sizes from the left edge, mirroring the down button on the right,
        // and 0.6 sizes above the bottom like the other pad buttons.
        rectTransform.anchoredPosition = new Vector3(-(Screen.width / 2 - setSize * 1.6f), -(Screen.height / 2 - setSize * 0.6f), 60);
        Image _image = gameObject.GetComponent<Image>();
        _image.color = new Color(1, 1, 1, 0.5f);
	}
	
	// Update is called once per frame
	void Update () {
       
	}
}
