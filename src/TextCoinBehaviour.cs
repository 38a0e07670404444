/*
 * Shows the stars found over the length of the star index array, with a font of 0.8 of a twelfth
 * of the screen height.
 */
using UnityEngine;
using UnityEngine.UI;

public class TextCoinBehaviour : MonoBehaviour {

	public float size;

	// Use this for initialization
	void Start () {
		float cellLength = Screen.height/12.0f;
		Text textField = GetComponent<Text> ();
		textField.fontSize = (int)(cellLength*0.8f);
		textField.text = RunTimeData.starFound + " / " + RunTimeData.starFoundIndex.Length;
	}
	
}
