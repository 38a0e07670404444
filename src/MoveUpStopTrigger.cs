/*
 * When an object tagged "player" enters this trigger, it activates the linked MoveVertical and
 * then destroys its own game object, so it fires only once.
 */
using UnityEngine;

public class MoveUpStopTrigger : MonoBehaviour {
    public MoveVertical script_;

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    private void OnTriggerEnter2D (Collider2D coll)
    {
        if (coll.gameObject.tag.Equals("player")) {
            script_.Activate ();
            Destroy (this.gameObject);
        }
    }
}
