using UnityEngine;

public class RotateBehaviour : MonoBehaviour {

    public float rotationSpeed;
    public bool isRight;

    private Vector3 direction;

    // Use this for initialization
    void Start () {

        if(isRight)
        {
            direction = Vector3.back;
        }
        else
            direction = Vector3.forward;
        
    }
	
	// Update is called once per frame
	void FixedUpdate () {

        transform.Rotate(direction, rotationSpeed * Time.fixedDeltaTime);
	
	}
}
