/*
 * Sizes a world button to eight by six cells, a cell being a tenth of the screen height, with a
 * full-width title strip above its centre, and on click opens the world one level select through
 * the loading scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class WorldButton : MonoBehaviour {

	// Use this for initialization
	void Start () {
		RectTransform rectTransform = GetComponent<RectTransform> ();
		float cellLength = Screen.height/10.0f;
		rectTransform.sizeDelta = new Vector2(cellLength*8, cellLength*6);
		rectTransform.anchoredPosition =  new Vector3(0, 0, 60.0f);

		rectTransform = transform.GetChild (0).GetComponent<RectTransform> ();
		rectTransform.sizeDelta = new Vector2 (cellLength * 8, cellLength);
		rectTransform.anchoredPosition =  new Vector3(0, cellLength*0.55f, 0.0f);

		// Child 0 must carry both the RectTransform sized above and this Text.
		Text textField = transform.GetChild (0).GetComponent<Text> ();
		textField.fontSize = (int)(cellLength*0.8f);
	}

	// Update is called once per frame
	void Update () {
	
	}

	public void OnClick() {
		RunTimeData.targetScene = "world_one_level_select";
		Application.LoadLevel("loading");
	}
}
