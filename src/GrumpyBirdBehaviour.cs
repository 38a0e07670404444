using UnityEngine;

public class GrumpyBirdBehaviour : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	  if(transform.position.x > 12)
        {
            Destroy(gameObject);
        }

        transform.position = new Vector3(transform.position.x + 0.01f, transform.position.y, transform.position.z);
	}
}
