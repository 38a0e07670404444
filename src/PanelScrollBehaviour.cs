/*
 * Sizes a scroll panel six screen heights wide and its two children four and two heights wide.
 */
using UnityEngine;

public class PanelScrollBehaviour : MonoBehaviour {

	// Use this for initialization
	void Start () {
		RectTransform panelScrollTransform = GetComponent<RectTransform> ();
		panelScrollTransform.sizeDelta = new Vector2 (Screen.height*6, Screen.height);
		panelScrollTransform.anchoredPosition = new Vector2(Screen.height*3, 0);

		RectTransform panel1 = panelScrollTransform.GetChild (0).GetComponent<RectTransform> ();
		panel1.sizeDelta = new Vector2 (Screen.height*4, Screen.height);
		// With centres at 2 and 5 heights, the children span 0 to 4 and 4 to 6 heights, filling
		// the parent side by side.
		panel1.anchoredPosition = new Vector2(Screen.height*2, 0);

		RectTransform panel2 = panelScrollTransform.GetChild (1).GetComponent<RectTransform> ();
		panel2.sizeDelta = new Vector2 (Screen.height*2, Screen.height);
		panel2.anchoredPosition = new Vector2(Screen.height*5, 0);

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
