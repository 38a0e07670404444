/*
 * Caps the frame rate at 60 and loads scene 1 or scene 0 by build index on request.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIManagerScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Application.targetFrameRate = 60;
	}
	
	// StartGame
	public void StartGame() {
		Application.LoadLevel (1);
	}

	public void Home() {
		Application.LoadLevel (0);
	}
	
}
