/*
 * Declares a component whose Start and Update hooks hold no steps.
 */
using UnityEngine;

public class MoveRightBehaviour : MonoBehaviour
{
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		

	}
}
