/*
 * Moves this label toward the right edge of the screen once at start and keeps its vertical
 * position.
 */
using UnityEngine;

public class LabelDistanceBehaviour : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
        RectTransform rectTransform = GetComponent<RectTransform>();
		// Its centre sits 0.55 widths in from the right edge, so a margin of 0.05 widths is left.
		// A 200 wide label on a 1920 screen is centred at 850 and ends at 950.
		rectTransform.anchoredPosition = new Vector3(Screen.width / 2 - rectTransform.sizeDelta.x * 0.55f, rectTransform.anchoredPosition.y, 60);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
