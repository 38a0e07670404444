/*
 * Runs a three-position lever that moves a MoveUpDownControlled object up or down, or stops it.
 * Uses alternate between moving and stopping, and each new move goes the opposite way from the
 * last one. Starting from the defaults, the cycle is up, stop, down, stop, up. isLeverLeft
 * remembers the last direction across stops, while isActive tells whether the lever is in a moving
 * position.
 */
using UnityEngine;

public class LeverUpDown : MonoBehaviour {
    private SpriteRenderer spriteRenderer;
    public string imageLeft;
    public string imageRight;
    public string imageMid;
    public MoveUpDownControlled controlledObject;
    public bool isActive;
    private bool isLeverTouched ; 
    private bool isLeverLeft ;

	// Use this for initialization
	void Start () {
        this.spriteRenderer = GetComponent<SpriteRenderer>();
	}

    // Update is called once per frame
    void Update()
    {
    
    }


    void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.gameObject.tag.Equals("player"))
        {
            this.isLeverTouched = true;
        }
    }

    void OnTriggerExit2D(Collider2D coll)
    {
        if (coll.gameObject.tag.Equals("player"))
        {
            this.isLeverTouched = false;
        }
    }
    /// <summary>
    /// This only clears isActive and shows the middle sprite; it neither checks isLeverTouched nor
    /// calls the controlled object.
    /// </summary>
    public void LeverMid()
    {
        this.isActive = false;
        this.spriteRenderer.sprite = Resources.Load("switch/" + this.imageMid, typeof(Sprite)) as Sprite;
    }

	public void LeverAct()
    {
        if (this.isLeverTouched)
        {
            // A moving lever always returns to the middle first. isLeverLeft is kept as it is, so
            // the next use reverses the direction.
            if (this.isActive)
            {
                this.isActive = false;
                this.spriteRenderer.sprite = Resources.Load("switch/" + this.imageMid, typeof(Sprite)) as Sprite;
                this.controlledObject.StopMove();
            }
            else if (this.isLeverLeft)
            {
                this.isLeverLeft = false;
                this.isActive = true;
                this.spriteRenderer.sprite = Resources.Load("switch/" + this.imageRight, typeof(Sprite)) as Sprite;
                this.controlledObject.MoveDown();
            }
            else
            {
                this.isLeverLeft = true;
                this.isActive = true;
                spriteRenderer.sprite = Resources.Load("switch/" + this.imageLeft, typeof(Sprite)) as Sprite;
                controlledObject.MoveUp();
            }
        }

    }

    
}
