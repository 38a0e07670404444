/*
 * Stores limits, speed and auto-close settings for a sideways gate, and records the object's
 * starting height when the scene begins.
 */
using UnityEngine;

public class GateLeftRight : MonoBehaviour
{
	public const int GATE_CLOSED = 0;
	public const int GATE_OPEN_LEFT = 1;
	public const int GATE_OPEN_RIGHT = 2;
	
	public float leftPos;
	public float rightPos;
	public float speed = 1f;
	public bool isAutoClose;

	bool isActive;
	float closedPos;
	int gateState;
	bool isLeft;

	void Start()
	{
		closedPos = transform.position.y;
	}

	void Update()
	{

	}
}
