/*
 * Follows the player in FixedUpdate with SmoothDamp, keeping it a fixed distance to one side,
 * clamping to the level and to an optional per-area vertical band, and moving two background
 * layers along. Start either moves the player to a saved checkpoint and snaps to it, or starts at
 * x zero. LockCamera, UnlockedCamera and ForcedLock switch the limits.
 */
using UnityEngine;

public class CameraController : MonoBehaviour {

	public Transform targetPlayer;
	public Transform background1;
	public Transform background2;
	public float maxX;
	private float verticalDistance;
	public bool isLeftDirection;
	public float cameraSpeed;
	private Vector3 velocity = Vector3.zero;
	private float max_height;
	private float min_height;
	/// <summary>
	/// LockCamera reads these arrays in pairs, so both need an entry for each area index.
	/// </summary>
	public float[] y_max;
	public float[] y_min;
	private bool isLocked = false;
	private bool isForcedLock = false;
	private float forcedLockX;
	private float forcedLockY;
	private float target_x;
	private float target_y;
	private float widthQuarter;

	// Use this for initialization
	void Awake () {

	}

	void Start(){
		Debug.Log ("isResumeGame " + RunTimeData.isResumeGame);
		// This is the aspect ratio times 1.5 in world units: a 1920 by 1080 screen gives about
		// 2.67.
		widthQuarter = Screen.width*1.0f/Screen.height*1.0f/4.0f*6;
		if (RunTimeData.isResumeGame) {
			ResumeGame();
			transform.position = new Vector3 (targetPlayer.position.x - widthQuarter, targetPlayer.position.y, transform.position.z);
			background1.position = new Vector3(transform.position.x*0.4f, background1.position.y, background1.position.z);
			background2.position = new Vector3(transform.position.x*0.8f, background2.position.y, background2.position.z);
		}
		else {
			transform.position = new Vector3 (0, targetPlayer.position.y, transform.position.z);
		}
	}

	void FixedUpdate () {

		if (isLeftDirection) {
			target_x = targetPlayer.position.x - widthQuarter;
		} else {
			target_x = targetPlayer.position.x + widthQuarter;
		}

		if (target_x < 0) {
			target_x = 0;
		} else if (target_x > maxX) {
			target_x = maxX;
		}
		
		target_y = targetPlayer.position.y;

		// Target y never goes below 6, which is also the height at which the background offset
		// below is zero.
		if (target_y < 6.0f) {
			target_y = 6.0f;
		}

		// While isLocked is set, the forced point is ignored.
		if(isLocked) {
			if (target_y > max_height) {
				target_y = max_height;
			} else if (target_y < min_height) {
				target_y = min_height;
			}
		}
		else if(isForcedLock) 
		{
			target_x = forcedLockX;
			target_y = forcedLockY;
		}

		transform.position = Vector3.SmoothDamp(
			transform.position, 
			new Vector3(target_x, target_y, transform.position.z), 
			ref velocity, 
			cameraSpeed
		);

		// The backgrounds trail the camera by a tenth of its height above 6: at camera y 16 they
		// sit at 15.
		verticalDistance = (transform.position.y - 6) * 0.1f;
		background1.position = new Vector3 (
			background1.position.x,
			transform.position.y - verticalDistance,
			background1.position.z
		);
		background2.position = new Vector3 (
			background2.position.x,
			background1.position.y,
			background2.position.z
		);

	}

	void Update () {
	}

	// ResumeGame
	void ResumeGame() {
		Debug.Log ("checkPointPosition " + RunTimeData.checkPointPosition);
		if (RunTimeData.isCheckPointReached) {
			targetPlayer.position = new Vector3(
				RunTimeData.checkPointPosition.x, 
				RunTimeData.checkPointPosition.y, -1.0f
			);
		}
	}
	
	public void LockCamera(int areaIndex) {
		isLocked = true;
		max_height = y_max[areaIndex];
		min_height = y_min[areaIndex];
	}
	
	public void UnlockedCamera() {
		isLocked = false;
	}

	public void ForcedLock(float x, float y) {
		forcedLockX = x;
		forcedLockY = y;
		isForcedLock = true;
	}
}
