/*
 * Lets the player toggle a lever that drives a PhysicsLeftRightControlled object left or right.
 * The lever's sprite images are named by the left and right fields and are loaded from the switch
 * resource folder. While an object tagged "player" is inside the trigger, LeverAct flips
 * isLeverLeft, shows the matching image and calls MoveRight or MoveLeft.
 */
using UnityEngine;

public class LeverPhysicsLeftRight : MonoBehaviour
{
    private SpriteRenderer spriteRenderer;
    public string left;
    public string right;
    public PhysicsLeftRightControlled controlledObject;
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
                // For example, with right set to "leverRight" this loads "switch/leverRight"; a
                // name with no matching resource leaves the renderer with a null sprite through
                // the as cast.
                this.spriteRenderer.sprite = Resources.Load("switch/" + this.right, typeof(Sprite)) as Sprite;
                this.controlledObject.MoveRight();

            }
            else
            {
                this.isLeverLeft = true;
                this.spriteRenderer.sprite = Resources.Load("switch/" + this.left, typeof(Sprite)) as Sprite;
                ;
                this.controlledObject.MoveLeft();
            }
        }

    }


}
