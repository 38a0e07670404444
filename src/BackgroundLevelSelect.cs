using UnityEngine;
using UnityEngine.UI;

public class BackgroundLevelSelect : MonoBehaviour {

	public ScrollRect scrollRect;
	public float maxDistanceX;
	private float normal_X;

	// Use this for initialization
	void Start () {
		normal_X = transform.position.x;
	}
	
	// Update is called once per frame
	void Update () {
		transform.position = new Vector3 (
			normal_X-scrollRect.horizontalNormalizedPosition*maxDistanceX,
			transform.position.y,
			transform.position.z);
	}
}
