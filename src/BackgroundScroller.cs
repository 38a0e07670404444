/*
 * Scrolls an object left at a constant speed. When it passes endPos it jumps back toward startPos
 * and keeps the overshoot, so repeated tiles stay evenly spaced.
 */
using UnityEngine;

public class BackgroundScroller : MonoBehaviour
{
    public float speed;

    public float startPos;
    public float endPos;

    float x;

    void Start()
    {
        x = Mathf.Abs(endPos);
    }

    void Update()
    {
        transform.Translate(Vector3.left * speed * Time.deltaTime);

        
        // Example: startPos 20, endPos -20 and x reaching -20.1 gives n_pos -0.1 and a new x of
        // 19.9.
        if(transform.position.x <= endPos)
        {
            float n_pos = transform.position.x + x;
            transform.position = new Vector3(startPos + n_pos, transform.position.y, transform.position.z);
        }
    }
}
