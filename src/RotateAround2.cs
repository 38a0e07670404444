/*
 * Orbits the object around the fixed point (targetX, targetY) at degreePerSecond. isClockWise
 * picks the back axis, which gives a clockwise orbit. With isFrezee_Z set, the starting z angle is
 * put back after each step, so the object circles without spinning.
 */
using UnityEngine;

public class RotateAround2 : MonoBehaviour {

    public bool isClockWise;
    public bool isFrezee_Z;
    public float degreePerSecond;
    public float targetX;
    public float targetY;

    private float z_value;
    private Vector3 direction;
    private Vector3 orbitTarget;

	// Use this for initialization
	void Start () {
        if(isClockWise)
        {
            direction = Vector3.back;
        }
        else
        direction = Vector3.forward;

        // The orbit point takes the object's own z so the rotation stays in its plane.
        orbitTarget = new Vector3(targetX, targetY, transform.position.z);

        z_value = transform.rotation.eulerAngles.z;
    }

    // Update is called once per frame
    void Update()
    {

        transform.RotateAround(orbitTarget, direction, degreePerSecond * Time.deltaTime);

        if (isFrezee_Z)
        {
            transform.rotation = Quaternion.Euler(new Vector3(transform.rotation.eulerAngles.x, transform.rotation.eulerAngles.y, z_value));
        }

    }
}
