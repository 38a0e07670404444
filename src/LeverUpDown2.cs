/*
 * Toggles a lever that moves a MoveUpDownControlled2 object up or down and shows a help text while
 * the player stands at it. When an object tagged "player" enters the trigger, isLeverTouched is
 * set and helpText is shown; when it leaves, the flag is cleared and the text is hidden. LeverAct
 * only acts while the flag is set: it flips isLeverLeft, swaps between the fixed leverLeft and
 * leverRight sprites, and moves the object up or down.
 */
using UnityEngine;

public class LeverUpDown2 : MonoBehaviour {

    public MoveUpDownControlled2 controlledObject;
    public HelpBehaviour helpText;
    public bool isLeverLeft; // unten
    private SpriteRenderer spriteRenderer;
    private bool isLeverTouched;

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
            this.helpText.ShowHelp();
        }
    }

    void OnTriggerExit2D(Collider2D coll)
    {
        if (coll.gameObject.tag.Equals("player"))
        {
            this.isLeverTouched = false;
            this.helpText.HideHelpCancelInvoke();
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
                this.controlledObject.MoveUp();

            }
            else
            {
                this.isLeverLeft = true;

                this.spriteRenderer.sprite = Resources.Load("switch/leverLeft", typeof(Sprite)) as Sprite;
                this.controlledObject.MoveDown();
            }
        }

    }
}
