/*
 * Remembers the object's starting x and y at Start. Whenever it collides with, or enters a trigger
 * of, an object tagged tag_object, it snaps back to that point and keeps its current z.
 */
using UnityEngine;

public class RespawnBehaviour : MonoBehaviour {

    public string tag_object;

    private float x;
    private float y;

	// Use this for initialization
	void Start () {
        x = transform.position.x;
        y = transform.position.y;
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    private void OnCollisionEnter2D(Collision2D coll)
    {
       if( coll.gameObject.tag.Equals(tag_object))
        {
            transform.position = new Vector3(x, y, transform.position.z);
        }
    }

    private void OnTriggerEnter2D(Collider2D coll)
    {
        if(coll.gameObject.tag.Equals(tag_object))
        {
            transform.position = new Vector3(x, y, transform.position.z);
        }
    }
}
