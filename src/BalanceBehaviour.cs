/*
 * Keeps two child objects mirrored about local y zero, like the pans of a balance. Each physics
 * step, a child whose local y moved since the last step sets the other child's y to its own value
 * negated. The first child is checked first, so if both moved in one step, the first one wins. The
 * last-seen values are refreshed at the end so the mirrored write isn't read as a new move.
 */
using UnityEngine;

public class BalanceBehaviour : MonoBehaviour {

    private Transform transformChild1;
    private Transform transformChild2;
    private float child1LastY;
    private float child2LastY;

    private MoveOnPlayerTouch script1;
    private MoveOnPlayerTouch script2;

	// Use this for initialization
	void Start () {
        // The object needs at least two children, and their order decides which one leads.
        transformChild1 = transform.GetChild(0);
        transformChild2 = transform.GetChild(1);
        child1LastY = transformChild1.localPosition.y;
        child2LastY = transformChild2.localPosition.y;

        script1 = transformChild1.gameObject.GetComponent<MoveOnPlayerTouch>();
        script2 = transformChild2.gameObject.GetComponent<MoveOnPlayerTouch>();
    }
	
	// Update is called once per frame
	void FixedUpdate ()
    {
        if(!Mathf.Approximately(child1LastY, transformChild1.localPosition.y))
        {
            // Example: child one moves from 0 to 0.4, so child two is set to -0.4.
            transformChild2.localPosition = new Vector3(transformChild2.localPosition.x, transformChild1.localPosition.y * -1, transformChild2.localPosition.z);
        }
        else if(!Mathf.Approximately(child2LastY, transformChild2.localPosition.y))
        {
            transformChild1.localPosition = new Vector3(transformChild1.localPosition.x, transformChild2.localPosition.y * -1, transformChild1.localPosition.z);
        }

        child1LastY = transformChild1.localPosition.y;
        child2LastY = transformChild2.localPosition.y;

    }
}
