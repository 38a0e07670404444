using UnityEngine;

public class CoinImageBehavior : MonoBehaviour {

	public float size;
	
	// Use this for initialization
	void Start () {
		float cellLength = Screen.height/12.0f;
		RectTransform rectTransform = GetComponent<RectTransform> ();

		float widthLength = cellLength*size;

		rectTransform.sizeDelta = new Vector2(widthLength, widthLength);
		rectTransform.anchoredPosition = new Vector2 (
			-(widthLength*0.6f),
			0
		);
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
