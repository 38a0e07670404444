/*
 * Tests for help boxes, levers and pressure switches. Each test builds level_1 through Game.Scene
 * with a callback that wires components to their controlled objects, gets a bare player from
 * Game.Player, and then fakes trigger or collision contacts before calling LeverAct or stepping
 * frames. The HelpBox and Sprite helpers build a fadeable help panel and read a sprite's name,
 * with null standing for no sprite.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MechanicsTests
{
    /// <summary>
    /// The image starts fully transparent and the text child is added before HelpBehaviour, so both
    /// already exist when the component is attached.
    /// </summary>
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
        // After 50 frames the image and text are both near half alpha, after 150 they are fully
        // shown, and 101 frames later they are hidden again.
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
        GameObject player = Game.Player();
        // Help fades in while the player touches the lever. LeverAct shows leverLeft and lowers
        // the platform to bottomPos -2 within 30 frames at speed 4.
        Game.Touch(lever, player.transform);
        Engine.Step(25);
        Assert.True(lever.helpText.GetComponent<Image>().color.a > 0);
        lever.LeverAct();
        Assert.Equal("leverLeft", lever.GetComponent<SpriteRenderer>().sprite.name);
        Engine.Step(30);
        Assert.Equal(-2, lever.controlledObject.transform.localPosition.y);

        // After the player leaves, the help is gone within 150 frames and LeverAct no longer
        // changes the sprite.
        Game.Touch(lever, player.transform, "OnTriggerExit2D");
        Engine.Step(150);
        Assert.Equal(0, lever.helpText.GetComponent<Image>().color.a);
        lever.LeverAct();
        Assert.Equal("leverLeft", lever.GetComponent<SpriteRenderer>().sprite.name);
    }

    static string Sprite(Component lever)
    {
        Sprite sprite = lever.GetComponent<SpriteRenderer>().sprite;
        // A lever with no sprite assigned gives null, so tests can assert an untouched or stopped
        // lever.
        return sprite == null ? null : sprite.name;
    }

    [Fact]
    public void LeversMoveTheirObjectsOnlyWhileThePlayerTouchesThem()
    {
        Game.Fresh();
        LeverLeftRight leftRight = null;
        LeverPhysicsLeftRight physicsLeftRight = null;
        LeverPhysicsUpDown physicsUpDown = null;
        Game.Scene("level_1", () =>
        {
            leftRight = Game.Put<LeverLeftRight>(0, 0, "Untagged", typeof(SpriteRenderer));
            leftRight.controlledObject = Game.Put<MoveLeftRightControlled>(0, 0);
            leftRight.controlledObject.leftPos = -2;
            leftRight.controlledObject.speed = 4;
            physicsLeftRight = Game.Put<LeverPhysicsLeftRight>(0, 0, "Untagged", typeof(SpriteRenderer));
            physicsLeftRight.left = "leverLeft";
            physicsLeftRight.right = "leverRight";
            physicsLeftRight.controlledObject = Game.Put<PhysicsLeftRightControlled>(0, 0, "Untagged", typeof(Rigidbody2D));
            physicsLeftRight.controlledObject.GetComponent<Rigidbody2D>().isKinematic = true;
            physicsLeftRight.controlledObject.rightPos = 2;
            physicsLeftRight.controlledObject.leftPos = -2;
            physicsLeftRight.controlledObject.speed = 4;
            physicsLeftRight.isLeverLeft = true;
            physicsUpDown = Game.Put<LeverPhysicsUpDown>(0, 0, "Untagged", typeof(SpriteRenderer));
            physicsUpDown.right = "leverRight";
            physicsUpDown.isLeverLeft = true;
            physicsUpDown.controlledObject = Game.Put<PhysicsUpDownControlled>(0, 0, "Untagged", typeof(Rigidbody2D));
            physicsUpDown.controlledObject.bottomPos = -3;
            physicsUpDown.controlledObject.topPos = 1;
            physicsUpDown.controlledObject.forceValue = 1;
            physicsUpDown.controlledObject.speed = 3;
        });
        GameObject player = Game.Player();
        // Before any touch LeverAct does nothing, which shows levers need the player's contact.
        // SendMessage then reaches each lever's LeverAct through the same path Unity uses.
        leftRight.LeverAct();
        Assert.Null(Sprite(leftRight));
        foreach (Component lever in new Component[] { leftRight, physicsLeftRight, physicsUpDown })
        {
            Game.Touch(lever, player.transform);
            lever.gameObject.SendMessage("LeverAct", null);
        }
        Engine.Step(60);
        // Sixty frames move each object to its end. LeftRight goes to leftPos -2. The physics
        // lever that began on the left flips right and reaches rightPos 2. The up-down one rises
        // to topPos 1 and stays kinematic.
        Assert.Equal("leverLeft", Sprite(leftRight));
        Assert.Equal(-2, leftRight.controlledObject.transform.localPosition.x);
        Assert.Equal("leverRight", Sprite(physicsLeftRight));
        Assert.Equal(2, physicsLeftRight.controlledObject.transform.position.x);
        Assert.Equal("leverRight", Sprite(physicsUpDown));
        Assert.Equal(1, physicsUpDown.controlledObject.transform.position.y);
        Assert.True(physicsUpDown.controlledObject.GetComponent<Rigidbody2D>().isKinematic);

        // Once the player has left, the up-down lever ignores LeverAct and keeps its sprite.
        Game.Touch(physicsUpDown, player.transform, "OnTriggerExit2D");
        physicsUpDown.LeverAct();
        Assert.Equal("leverRight", Sprite(physicsUpDown));
        foreach (Component lever in new Component[] { leftRight, physicsLeftRight, physicsUpDown })
            Game.Touch(lever, player.transform);
        // Acting again reverses every object. The up-down body falls at about its speed of 3 until
        // it stops at bottomPos -3.
        leftRight.LeverAct();
        physicsLeftRight.LeverAct();
        physicsUpDown.LeverAct();
        Engine.Step();
        Assert.True(physicsUpDown.controlledObject.transform.position.y < 1);
        Engine.Step(59);
        Assert.Equal(0, leftRight.controlledObject.transform.localPosition.x);
        Assert.Equal(-2, physicsLeftRight.controlledObject.transform.position.x);
        Assert.InRange(physicsUpDown.controlledObject.GetComponent<Rigidbody2D>().velocity.y, -3.2f, -3f);
        Engine.Step(30);
        Assert.Equal(-3, physicsUpDown.controlledObject.transform.position.y);
    }

    [Fact]
    public void LeverUpDownCyclesUpStopDownStopAndGoesBackToTheMiddleWhenAMoveEnds()
    {
        Game.Fresh();
        LeverUpDown lever = null;
        Game.Scene("level_1", () =>
        {
            lever = Game.Put<LeverUpDown>(0, 0, "Untagged", typeof(SpriteRenderer));
            lever.imageLeft = "leverLeft";
            lever.imageRight = "leverRight";
            lever.imageMid = "leverMid";
            lever.controlledObject = Game.Put<MoveUpDownControlled>(0, 0);
            // The platform holds a reference back to its lever, so reaching an end can switch the
            // lever off, as isActive being false afterwards shows.
            lever.controlledObject.lever = lever;
            lever.controlledObject.topPos = 2;
            lever.controlledObject.bottomPos = -2;
            lever.controlledObject.speed = 2;
        });
        Game.Touch(lever, Game.Player().transform);
        Transform platform = lever.controlledObject.transform;
        // Each press advances a cycle: up (leverLeft), stop (no sprite), down (leverRight). At
        // speed 2, 26 frames raise the platform about 1.
        lever.LeverAct();
        Assert.Equal("leverLeft", Sprite(lever));
        Engine.Step(26);
        Assert.Equal(1, platform.localPosition.y, 1);
        lever.LeverAct();
        Assert.Null(Sprite(lever));
        Engine.Step(10);
        Assert.Equal(1, platform.localPosition.y, 1);
        lever.LeverAct();
        Assert.Equal("leverRight", Sprite(lever));
        Engine.Step(100);
        // Reaching bottomPos -2 ends the move, clears isActive and the sprite, and the next press
        // starts the climb to topPos 2.
        Assert.Equal(-2, platform.localPosition.y);
        Assert.False(lever.isActive);
        Assert.Null(Sprite(lever));
        lever.LeverAct();
        Engine.Step(150);
        Assert.Equal(2, platform.localPosition.y);
    }

    [Fact]
    public void PressureSwitchesOpenAGateTurnRotatorsAndSendAPlatform()
    {
        Game.Fresh();
        GameData.LoadData();
        SwitchBehaviour gateSwitch = null;
        Switch2 rotatorSwitch = null;
        Switch3 platformSwitch = null;
        RotatePhysicsBehaviour rotator = null;
        Game.Scene("level_1", () =>
        {
            System.Type[] parts = { typeof(SpriteRenderer), typeof(AudioSource) };
            gateSwitch = Game.Put<SwitchBehaviour>(0, 0, "Untagged", parts);
            // The gate switch accepts either a crate_1 or a player contact. Pressing shows
            // leverRight and plays its AudioSource.
            gateSwitch.tagActivator = new[] { "crate_1", "player" };
            gateSwitch.pressed = "leverRight";
            gateSwitch.gate = Game.Put<GateUpDown>(0, 1);
            gateSwitch.gate.topPos = 3;
            gateSwitch.gate.speed = 5;
            rotatorSwitch = Game.Put<Switch2>(0, 0, "Untagged", parts);
            rotatorSwitch.tagActivator = new[] { "player" };
            rotatorSwitch.isClockWise = true;
            rotatorSwitch.controlledObject = new GameObject("Wheels");
            rotator = Game.Make("Wheel", rotatorSwitch.controlledObject.transform, "Untagged", typeof(Rigidbody2D)).AddComponent<RotatePhysicsBehaviour>();
            rotator.enabled = false;
            rotator.rotationTime = 4;
            platformSwitch = Game.Put<Switch3>(0, 0, "Untagged", parts);
            platformSwitch.tagActivator = new[] { "player" };
            platformSwitch.controlledPhysics = Game.Put<PhysicsLeftRightControlled>(0, 0, "Untagged", typeof(Rigidbody2D));
            platformSwitch.controlledPhysics.GetComponent<Rigidbody2D>().isKinematic = true;
            platformSwitch.controlledPhysics.rightPos = 2;
            platformSwitch.controlledPhysics.speed = 4;
        });
        Transform player = Game.Player().transform;
        foreach (Component pressure in new Component[] { gateSwitch, rotatorSwitch, platformSwitch })
            Game.Hit(pressure, player, new Vector2(0, 0));
        Assert.Equal("leverRight", gateSwitch.GetComponent<SpriteRenderer>().sprite.name);
        Assert.True(gateSwitch.GetComponent<AudioSource>().isPlaying);
        // The clockwise switch enables the rotator at once with isRight set. After 50 frames the
        // wheel has turned to 270 degrees, the gate to topPos 3 and the platform to rightPos 2.
        Assert.True(rotator.enabled && rotator.isRight);
        Engine.Step(50);
        Assert.Equal(3, gateSwitch.gate.transform.position.y);
        Assert.Equal(270, rotator.transform.rotation.eulerAngles.z, 0);
        Assert.Equal(2, platformSwitch.controlledPhysics.transform.position.x);

        foreach (Component pressure in new Component[] { gateSwitch, rotatorSwitch, platformSwitch })
            Game.Hit(pressure, player, new Vector2(0, 0), "OnCollisionExit2D");
        // Releasing disables the rotator at once. The platform is back at 0 within 95 frames,
        // while the gate holds at 3 for those frames and then drops to its starting y of 1.
        Assert.False(rotator.enabled);
        Engine.Step(95);
        Assert.Equal(3, gateSwitch.gate.transform.position.y);
        Assert.Equal(0, platformSwitch.controlledPhysics.transform.position.x);
        Engine.Step(30);
        Assert.Equal(1, gateSwitch.gate.transform.position.y);
    }
}
