/*
 * Turns a player's use of a two-position lever into left or right movement of a linked object. The
 * trigger callbacks keep isLeverTouched true while an object tagged "player" overlaps the lever.
 * LeverAct is called from outside and does nothing unless that flag is set; otherwise it flips
 * isLeverLeft, loads the matching sprite and calls MoveLeft or MoveRight.
 */
using UnityEngine;

public class LeverLeftRight : MonoBehaviour
{
    private SpriteRenderer spriteRenderer;
    public MoveLeftRightControlled controlledObject;
    private bool isLeverTouched; 
    /// <summary>
    /// The starting position is set in the inspector; true means the next use moves the object
    /// right.
    /// </summary>
    public bool isLeverLeft;

    // Use this for initialization
    void Start()
    {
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

    public void LeverAct()
    {
        if (this.isLeverTouched)
        {
            if (this.isLeverLeft)
            {
                this.isLeverLeft = false;
                this.spriteRenderer.sprite = Resources.Load("switch/leverRight", typeof(Sprite)) as Sprite;
                this.controlledObject.MoveRight();

            }
            else
            {
                this.isLeverLeft = true;

                this.spriteRenderer.sprite = Resources.Load("switch/leverLeft", typeof(Sprite)) as Sprite;
                this.controlledObject.MoveLeft();
            }
        }

    }
}
