/*
 * Lets the player toggle a lever that drives a PhysicsUpDownControlled object up or down. While an
 * object tagged "player" is inside the trigger, LeverAct flips isLeverLeft. It then shows the
 * sprite named by right or left from the switch resource folder and calls MoveUp or MoveDown.
 */
using UnityEngine;

public class LeverPhysicsUpDown : MonoBehaviour
{
    private SpriteRenderer spriteRenderer;
    public string left;
    public string right;
    public PhysicsUpDownControlled controlledObject;
    /// <summary>
    /// The left position pairs with downward movement: when this is true, the next use moves the
    /// object up and shows the sprite named by right.
    /// </summary>
    public bool isLeverLeft;
    private bool isLeverTouched;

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
                this.spriteRenderer.sprite = Resources.Load("switch/" + this.right, typeof(Sprite)) as Sprite;
                this.controlledObject.MoveUp();

            }
            else //runter
            {
                this.isLeverLeft = true;
                this.spriteRenderer.sprite = Resources.Load("switch/" + this.left, typeof(Sprite)) as Sprite;
                ;
                this.controlledObject.MoveDown();
            }
        }

    }


}
