/*
 * Sizes a full-width title band whose height is the fraction size of the screen height. The band
 * is offset upward by half the screen height minus one band height. Font size, outline and shadow
 * are all scaled from that band height.
 */
using UnityEngine;
using UnityEngine.UI;

public class TitleBehaviour : MonoBehaviour {

    public float size;

	// Use this for initialization
	void Start () {

        RectTransform rectTransform = GetComponent<RectTransform>();
        float setSize = Screen.height * size;
        rectTransform.sizeDelta = new Vector2(Screen.width, setSize);
        rectTransform.anchoredPosition = new Vector2(0, Screen.height / 2 - setSize);

        Text text = gameObject.GetComponent<Text>();
        text.fontSize = (int)(setSize * 0.7f);

        // fontSize / 20 is integer division. With a 1080 screen and size 0.15, the band is 162 and
        // the font is 113. The outline is then 5 and the shadow is 2.5.
        float setOutline = text.fontSize / 20;
        Outline outline = GetComponent<Outline>();
        outline.effectDistance = new Vector2(setOutline, -setOutline);
        setOutline /= 2;

        Shadow shadow = GetComponent<Shadow>();
        shadow.effectDistance = new Vector2(setOutline, -setOutline);

    }

    public void OnClick() {
       
    }
}
