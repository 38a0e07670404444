/*
 * Starts GameData loading when this component's scene begins.
 */
using UnityEngine;

public class LoadSavedData : MonoBehaviour {

	// Use this for initialization
	void Start () {
		GameData.LoadData ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
