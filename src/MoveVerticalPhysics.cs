/*
 * The vertical twin of MoveLeftRightPhysic2: moves a Rigidbody2D with MovePosition between
 * bottomPos and topPos at speed, turning at each end. It starts from where it stands toward the
 * end that isUp picks. PlatformActivator enables it.
 */
using UnityEngine;

public class MoveVerticalPhysics : MonoBehaviour {

    public float bottomPos;
    public float topPos;
    public float speed;
    public bool isUp;

    private Vector2 startMarker;
    private Vector2 endMarker;
    private float startTime;
    private float journeyLength;

    private Rigidbody2D rigidbody_2d;

    void Start()
    {
        rigidbody_2d = GetComponent<Rigidbody2D>();
        startMarker = rigidbody_2d.position;
        endMarker = new Vector2(rigidbody_2d.position.x, isUp ? topPos : bottomPos);
        startTime = Time.time;
        journeyLength = Vector2.Distance(startMarker, endMarker);
    }

    void FixedUpdate()
    {
        float distanceCovered = (Time.time - startTime) * speed;
        rigidbody_2d.MovePosition(Vector2.Lerp(startMarker, endMarker, distanceCovered / journeyLength));

        if (rigidbody_2d.position.y == endMarker.y)
        {
            isUp = !isUp;
            startMarker = endMarker;
            endMarker = new Vector2(rigidbody_2d.position.x, isUp ? topPos : bottomPos);
            startTime = Time.time;
            journeyLength = Vector2.Distance(startMarker, endMarker);
        }
    }
}
