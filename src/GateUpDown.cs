/*
 * Moves the object vertically each frame while active, toward the limit or start height that
 * gateState selects, then snaps onto it and stops. OpenUp and OpenDown start travel at once. Close
 * waits for the delay, then CloseGate picks a direction back to the recorded start.
 */
using UnityEngine;

public class GateUpDown : MonoBehaviour
{
	public const int GATE_CLOSED = 0;
	public const int GATE_OPEN_UP = 1;
	public const int GATE_OPEN_DOWN = 2;

	public float topPos;
	public float bottomPos;
	public float speed = 1f;
	public bool isAutoClose;

	bool isActive;
	float closedPos;
	int gateState;
	bool isUp;

	// Use this for initialization
	void Start ()
	{
		closedPos = transform.position.y;
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (isActive)
		{
			switch (gateState)
			{
				case GATE_OPEN_UP:
					transform.Translate(Vector3.up * speed * Time.deltaTime);
					if (transform.position.y >= topPos)
					{
						// Translate can overshoot by up to one frame's step, so the position is
						// clamped to the limit before stopping.
						transform.position = new Vector3(transform.position.x, topPos, transform.position.z);
						isActive = false;
					}
					break;
				case GATE_OPEN_DOWN:
					transform.Translate(Vector3.down * speed * Time.deltaTime);
					if (transform.position.y <= bottomPos)
					{
						transform.position = new Vector3(transform.position.x, bottomPos, transform.position.z);
						isActive = false;
					}
					break;
				case GATE_CLOSED:
					if (isUp)
					{
						transform.Translate(Vector3.up * speed * Time.deltaTime);
						if (transform.position.y >= closedPos)
						{
							transform.position = new Vector3(transform.position.x, closedPos, transform.position.z);
							isActive = false;
						}
					}
					else
					{
						transform.Translate(Vector3.down * speed * Time.deltaTime);
						if (transform.position.y <= closedPos)
						{
							transform.position = new Vector3(transform.position.x, closedPos, transform.position.z);
							isActive = false;
						}
					}
					break;
			}
		}
	}

	public void OpenUp()
	{
		// Cancels a pending CloseGate so that an earlier Close delay cannot reverse this opening.
		CancelInvoke();
		isActive = true;
		gateState = GATE_OPEN_UP;
	}

	public void OpenDown()
	{
		CancelInvoke();
		isActive = true;
		gateState = GATE_OPEN_DOWN;
	}

	public void Close(float delay)
	{
		isActive = false;
		Invoke("CloseGate", delay);
	}

	void CloseGate()
	{
		// Chooses the direction from the current height: above the start it moves down, and at or
		// below it moves up. For example, at y 3 with a start of 1, isUp becomes false.
		if (transform.position.y > closedPos)
		{
			isUp = false;
		}
		else
		{
			isUp = true;
		}
		isActive = true;
		gateState = GATE_CLOSED;
	}
}
