/*
 * Places a square button, two grids of one tenth of the screen height wide, in the top-left
 * corner.
 */
using UnityEngine;

public class ButtonHomeBehaviour : MonoBehaviour {

	// Use this for initialization
	void Start () {
        float gridSize = Screen.height / 10.0f;
        RectTransform rectTransform = GetComponent<RectTransform>();
        float size = gridSize * 2;
        float offset = size * 0.6f;
        rectTransform.sizeDelta = new Vector2(size, size);
        // Offsetting the centre 0.6 sizes from each edge leaves a margin of 0.1 sizes. On a 1080
        // screen the button is 216 with an offset of 129.6.
        rectTransform.anchoredPosition = new Vector3(-(Screen.width / 2 - offset), Screen.height / 2 - offset, 60);
	}

    // Update is called once per frame
    void Update() {

    }
}
