/*
 * Destroys its own object when it touches an object whose tag equals objectTag, whether by
 * collision or by trigger.
 */
using UnityEngine;

public class DestroyOnCollision : MonoBehaviour {

    public string objectTag;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    private void OnCollisionEnter2D(Collision2D coll)
    {
        if(coll.gameObject.tag.Equals(objectTag))
        {
            Destroy(this.gameObject);
        }
    }

    private void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.gameObject.tag.Equals(objectTag))
        {
            Destroy(this.gameObject);
        }
    }
}
