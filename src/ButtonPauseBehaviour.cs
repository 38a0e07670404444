/*
 * Sizes a pause button in density-independent points. On click it freezes the game and shows the
 * pause menu canvas over a dimmed gameplay canvas that ignores touches.
 * UIPauseBehaviour.OnClickButtonResume reverses each of these steps.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonPauseBehaviour : MonoBehaviour {

    public GameObject canvasPauseMenu;

    // Use this for initialization
    void Start () {
        RectTransform rectTransform = GetComponent<RectTransform>();
        // Scales 50 points from a 160 dpi baseline, so on a 320 dpi screen the button is 100 px.
        float size = 50 * (Screen.dpi/160);
        rectTransform.sizeDelta = new Vector2(size, size);
        rectTransform.anchoredPosition = new Vector2(rectTransform.sizeDelta.x * 0.55f, -(rectTransform.sizeDelta.y * 0.55f));
        Image _image = gameObject.GetComponent<Image>();
        _image.color = new Color(1, 1, 1, 0.5f);
    }

    public void OnClick() {
        // A timeScale of 0 freezes Time.time and physics, while Update keeps running.
        Time.timeScale = 0;
        GameObject parent = transform.parent.gameObject;
        // The parent must be the gameplay canvas, with a GraphicRaycaster and a CanvasGroup.
        parent.GetComponent<GraphicRaycaster>().enabled = false;
        CanvasGroup canvasGroup = parent.GetComponent<CanvasGroup>();
        canvasGroup.alpha = 0.3f;
        canvasPauseMenu.GetComponent<Canvas>().enabled = true;
        canvasPauseMenu.GetComponent<GraphicRaycaster>().enabled = true; 
    }
}
