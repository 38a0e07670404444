/*
 * Drives a vehicle back and forth by setting the motor speed of two wheel hinge joints. Start
 * picks the first direction from isDirectionLeft. Update reverses both wheels once the vehicle's
 * world x reaches maxRightPos or drops to maxLeftPos.
 */
using UnityEngine;

public class VehicleMoveLeftRight : MonoBehaviour {
	public bool isDirectionLeft;
	public HingeJoint2D wheel1;
	public HingeJoint2D wheel2;
	public float maxLeftPos;
	public float maxRightPos;
	
	// Use this for initialization
	void Start () {
		if (isDirectionLeft) {
			// JointMotor2D is a struct, so the motor is copied, changed and assigned back; writing
			// wheel1.motor.motorSpeed directly would not compile.
			JointMotor2D write = wheel1.motor;
			write.motorSpeed = -200f;
			wheel1.motor = write;
			write = wheel2.motor;
			write.motorSpeed = -200f;
			wheel2.motor = write;
		} else {
			JointMotor2D write = wheel1.motor;
			write.motorSpeed = 200f;
			wheel1.motor = write;
			write = wheel2.motor;
			write.motorSpeed = 200f;
			wheel2.motor = write;
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (transform.position.x >= maxRightPos) {
			JointMotor2D write = wheel1.motor;
			write.motorSpeed = -200f;
			wheel1.motor = write;
			write = wheel2.motor;
			write.motorSpeed = -200f;
			wheel2.motor = write;
		} else if (transform.position.x <= maxLeftPos) {
			JointMotor2D write = wheel1.motor;
			write.motorSpeed = 200f;
			wheel1.motor = write;
			write = wheel2.motor;
			write.motorSpeed = 200f;
			wheel2.motor = write;
		}
	}
}
