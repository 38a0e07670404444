/*
 * Lays out a help box sized from the screen height and fades its image and caption in and out
 * together. ShowHelp fades the box in and schedules HideHelp three seconds later.
 * HideHelpCancelInvoke cancels that pending hide and starts the fade out at once. Update
 * performs whichever fade was requested last.
 */
using UnityEngine;
using UnityEngine.UI;

public class HelpBehaviour : MonoBehaviour {

    Color colorTemp;
    bool isChangeColor;

    Image image;
    Text text;
    float startTime, length, endAlpha, startAlpha;

	// Use this for initialization
	void Start () {
        image = GetComponent<Image>();
        text = GetComponentInChildren<Text>();
        RectTransform rectTransform = GetComponent<RectTransform>();
        // This is an integer grid of one tenth of the screen height. On a 1080 screen the grid is
        // 108, so the box is 648 by 324, raised by 108, with a font size of 64.
        int gridSize = Screen.height / 10;

        rectTransform.sizeDelta = new Vector2(gridSize * 6, gridSize * 3);
        rectTransform.anchoredPosition = new Vector2(0, gridSize);
        text.fontSize = (int)(gridSize * 0.6f);
	}
	
	// Update is called once per frame
	void Update () {
        if (isChangeColor) {
            // Alpha changes at 0.5 per second, so a full fade takes 2 s. The white image and the
            // black text share the same alpha.
            float _radio = (Time.time - startTime) * 0.5f/ length;
            colorTemp = new Color(1, 1, 1, Mathf.Lerp(startAlpha, endAlpha, _radio));
            image.color = colorTemp;
            colorTemp = new Color(0, 0, 0, Mathf.Lerp(startAlpha, endAlpha, _radio));
            text.color = colorTemp;

            if (_radio >= 1) {
                isChangeColor = false;
            }
        }
	}

    public void ShowHelp(){
        isChangeColor = true;
        startAlpha = image.color.a;
        endAlpha = 1;
        length = endAlpha - startAlpha;
        startTime = Time.time;

        Invoke("HideHelp", 3.0f);
    }

    public void HideHelp() {
        isChangeColor = true;
        length = startAlpha = image.color.a;
        endAlpha = 0;
        startTime = Time.time;
    }

    public void HideHelpCancelInvoke() {
        if (IsInvoking()) {
            // CancelInvoke with no name stops every pending Invoke on this behaviour.
            CancelInvoke();
        }
        HideHelp();
    }
}
