/*
 * Moves the ground 0.5 units left every frame. It wraps from -24 to 24 and uses fixed y and z
 * values.
 */
using UnityEngine;

public class GroundScroller : MonoBehaviour {

    float pos_x;
    public float speed;
	// Use this for initialization
	void Start () {
        pos_x = transform.position.x;
	}
	
	// Update is called once per frame
	void Update () {
        // This step is per frame and does not use speed or Time.deltaTime.
        pos_x -= 0.5f;
        if(pos_x <= -24)
        {
            pos_x = 24f;
        }

        transform.position = new Vector3(pos_x, -4.27f, 8f);
    }
}
