using UnityEngine;
using UnityEngine.UI;

public class ScrollViewBehaviour : MonoBehaviour {

	private ScrollRect scrolRect;

	// Use this for initialization
	void Start () {
		RectTransform scrollRectTransform = GetComponent<RectTransform> ();
		scrollRectTransform.sizeDelta = new Vector2 (Screen.width, Screen.height);
		scrollRectTransform.anchoredPosition = new Vector2(0, 0);
		scrolRect = GetComponent<ScrollRect> ();
	
	}
	
	// Update is called once per frame
	void Update () {

	}
}
