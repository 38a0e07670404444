/*
 * Orbits the object about the z axis around the target's current position, at rotationSpeed
 * degrees per second.
 */
using UnityEngine;

public class RotateAroundDynamicTarget : MonoBehaviour {

    public Transform targetTransform;
    public float rotationSpeed;

    void Start () {
        
    }
	
	void Update () {
        
        transform.RotateAround (new Vector3 (targetTransform.position.x, targetTransform.position.y, targetTransform.position.z), new Vector3 (0, 0, 1), rotationSpeed * Time.deltaTime);
        // Zeroes the x, y and z parts so the spin that RotateAround adds is discarded and only the
        // position orbits.
        transform.rotation = new Quaternion (0, 0, 0, transform.rotation.w);
	}
}
