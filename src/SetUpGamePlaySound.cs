/*
 * Empty behaviour: both Start and Update do nothing when attached.
 */
using UnityEngine;

public class SetUpGamePlaySound : MonoBehaviour {

	// Use this for initialization
	void Start () {
        
	}
	
	// Update is called once per frame
	void Update () {
        
	}
}
