using UnityEngine;

public class FollowBehaviour : MonoBehaviour {

    public Transform targetTransform;
    public float x_distance;
    public float y_distance;

    // Use this for initialization
    void Start ()
    {
        
    }
	
	// Update is called once per frame
	void Update ()
    {
        transform.position = new Vector3(targetTransform.position.x + x_distance, targetTransform.position.y + y_distance, transform.position.z);
    }
}
