using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MechanicsTests
{
    static GameObject Player()
    {
        return Game.Make("Player", null, "player", typeof(BoxCollider2D), typeof(Rigidbody2D));
    }

    static HelpBehaviour HelpBox()
    {
        GameObject box = Game.Make("Help", null, "Untagged", typeof(Image));
        box.GetComponent<Image>().color = new Color(1, 1, 1, 0);
        Game.Make("HelpText", box.transform, "Untagged", typeof(Text));
        return box.AddComponent<HelpBehaviour>();
    }

    [Fact]
    public void HelpFadesInThenHidesAfterThreeSeconds()
    {
        Game.Fresh();
        HelpBehaviour help = null;
        Game.Scene("level_1", () => help = HelpBox());
        help.ShowHelp();
        Engine.Step(50);
        Assert.Equal(0.5f, help.GetComponent<Image>().color.a, 1);
        Assert.Equal(0.5f, help.GetComponentInChildren<Text>().color.a, 1);
        Engine.Step(100);
        Assert.Equal(1, help.GetComponent<Image>().color.a);
        Engine.Step(101);
        Assert.Equal(0, help.GetComponent<Image>().color.a);
    }

    [Fact]
    public void LeverUpDown2ShowsItsHelpAndHidesItWhenThePlayerLeavesEarly()
    {
        Game.Fresh();
        LeverUpDown2 lever = null;
        Game.Scene("level_1", () =>
        {
            lever = Game.Make("Lever", null, "Untagged", typeof(SpriteRenderer), typeof(LeverUpDown2)).GetComponent<LeverUpDown2>();
            lever.helpText = HelpBox();
            lever.controlledObject = Game.Make("Platform", null, "Untagged", typeof(MoveUpDownControlled2)).GetComponent<MoveUpDownControlled2>();
            lever.controlledObject.bottomPos = -2;
            lever.controlledObject.speed = 4;
        });
        GameObject player = Player();
        Game.Touch(lever, player.transform);
        Engine.Step(25);
        Assert.True(lever.helpText.GetComponent<Image>().color.a > 0);
        lever.LeverAct();
        Assert.Equal("leverLeft", lever.GetComponent<SpriteRenderer>().sprite.name);
        Engine.Step(30);
        Assert.Equal(-2, lever.controlledObject.transform.localPosition.y);

        Game.Touch(lever, player.transform, "OnTriggerExit2D");
        Engine.Step(150);
        Assert.Equal(0, lever.helpText.GetComponent<Image>().color.a);
        lever.LeverAct();
        Assert.Equal("leverLeft", lever.GetComponent<SpriteRenderer>().sprite.name);
    }
}
