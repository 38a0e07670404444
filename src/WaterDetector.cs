/*
 * Adds water effects for bodies in this trigger. On entry, any Rigidbody2D makes the parent Water
 * splash at this x with strength vertical velocity times mass over 40. While a body with
 * FloatBehaviour stays inside, an upward force damped by its vertical velocity is applied at its
 * offset buoyancy point.
 */
using UnityEngine;

/// <summary>
/// Holds per-body buoyancy settings read by WaterDetector; it does nothing by itself.
/// </summary>
public class FloatBehaviour : MonoBehaviour {
	public float waterLevel = 11f;
	public float floatHeight = 10f;
	public float bounceDamp = 0.01f;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	}
}

public class WaterDetector : MonoBehaviour {
	public Vector3 buoyancyCentreOffset;
	private float forceFactor;
	private Vector3 actionPoint;
	private Vector3 uplift;
	private FloatBehaviour float_behaviour;
	
	void OnTriggerEnter2D(Collider2D Hit) {
		if(Hit.GetComponent<Rigidbody2D>() != null)
		{
			transform.parent.GetComponent<Water>().Splash(transform.position.x, Hit.GetComponent<Rigidbody2D>().velocity.y * Hit.GetComponent<Rigidbody2D>().mass / 40);
		}
	}
	
	void OnTriggerStay2D(Collider2D Hit) {
		if(Hit.GetComponent<FloatBehaviour>() != null) {
			float_behaviour = Hit.GetComponent<FloatBehaviour> ();
			if(Hit.GetComponent<Rigidbody2D> () != null)
			{
				actionPoint = Hit.transform.position + Hit.transform.TransformDirection(buoyancyCentreOffset);
				// With waterLevel 11 and floatHeight 10, a point at y 16 gives 1 - 0.5 = 0.5, and
				// a point at or above 21 gets no lift.
				forceFactor = 1f - ((actionPoint.y - float_behaviour.waterLevel) / float_behaviour.floatHeight);
				
				if (forceFactor > 0f)
				{
					uplift = -Physics.gravity * (forceFactor - Hit.GetComponent<Rigidbody2D>().velocity.y * float_behaviour.bounceDamp);
					Hit.GetComponent<Rigidbody2D>().AddForceAtPosition(uplift, actionPoint);
				}
			}
		}
	}
}
