/*
 * Moves a star around its anchor on a circle one cell in radius, making one orbit every orbitTime
 * seconds, with elapsedTime as the phase.
 */
using UnityEngine;

public class StarRotation : MonoBehaviour {
	
	public float orbitTime;
	public float elapsedTime;

	private RectTransform thisRect;
	private float angle;
	private float startTime;
	private float radius;

	void Start () {
		float cellLength = Screen.height/10.0f;
		radius = cellLength;
		thisRect = GetComponent<RectTransform> ();
		thisRect.sizeDelta = new Vector2(0.5f*cellLength, 0.5f*cellLength);
		thisRect.localScale = Vector3.one;
	}

	void Update ()
	{
		elapsedTime += Time.deltaTime;
		// Angle zero is straight up: with orbitTime 9, an elapsedTime of 2.25 is a quarter turn to
		// the right.
		angle = elapsedTime / orbitTime * 360 * Mathf.Deg2Rad;

		thisRect.anchoredPosition = new Vector2 (Mathf.Sin (angle)*radius, Mathf.Cos (angle) * radius);
		
		if (elapsedTime >= orbitTime) {
			elapsedTime -= orbitTime;
		}
	}
}
