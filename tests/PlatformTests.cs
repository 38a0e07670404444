/*
 * Checks the moving-platform behaviours in a level_1 scene built with Game.Put and Game.Body. The
 * first test only advances time and reads positions after two equal batches of 50 steps. The
 * second adds a collider tagged and named player. It then drives the behaviours by sending trigger
 * and collision messages through Game.Touch and Game.Hit, and checks movement, balance, rotation
 * and kinematic changes.
 */
using UnityEngine;
using Xunit;

public class PlatformTests
{
    [Fact]
    public void TimedPlatformsTravelToTheirEndsAndTurnOrLoop()
    {
        Game.Fresh();
        MoveHorizontal horizontal = null;
        MoveUpDownLeftRight diagonal = null;
        ObstacleMoveLeftRight obstacleX = null;
        ObstacleMoveUpDown obstacleY = null;
        MoveUpPhysics up = null;
        MoveDownPhysics down = null;
        MoveLeftRightPhysic2 shuttle = null;
        Game.Scene("level_1", () =>
        {
            horizontal = Game.Put<MoveHorizontal>(0, 0);
            // horizontal has only an end position; once there it removes its own MoveHorizontal,
            // so it is still at 2 after the second batch.
            horizontal.endPos = 2;
            horizontal.speed = 2;
            horizontal.isActive = true;
            diagonal = Game.Put<MoveUpDownLeftRight>(0, 0);
            diagonal.rightPos = 2;
            diagonal.topPos = 1;
            diagonal.speed_X = 2;
            diagonal.speed_Y = 1;
            // isTop, with rightPos 2 and topPos 1, sends the platform to (2, 1) first and back to
            // (0, 0) by the second check.
            diagonal.isTop = true;
            obstacleX = Game.Put<ObstacleMoveLeftRight>(0, 0);
            // obstacleX turns at rightPos 2 and is heading back toward -4 when it passes 0 at the
            // second check.
            obstacleX.leftPos = -4;
            obstacleX.rightPos = 2;
            obstacleX.speed = 2;
            // The expected -1 and then 1 fit each batch being one second of motion: climbing at
            // speed 2 to 1 takes 0.5 s, falling at speed 4 to -1 takes another 0.5 s, and the
            // climb from -1 to 1 fills the whole next second.
            obstacleY = Game.Put<ObstacleMoveUpDown>(0, 0);
            obstacleY.topPos = 1;
            obstacleY.bottomPos = -1;
            obstacleY.upSpeed = 2;
            obstacleY.downSpeed = 4;
            obstacleY.isUpDirection = true;
            // up and down loop instead of turning: up reaches 1 and restarts at -1 by the first
            // check, then has climbed back to 0 by the second; down mirrors it.
            up = Game.Body<MoveUpPhysics>(0, 0);
            up.topPos = 1;
            up.bottomPos = -1;
            up.speed = 1;
            down = Game.Body<MoveDownPhysics>(0, 0);
            down.topPos = 1;
            down.bottomPos = -1;
            down.speed = 1;
            // shuttle turns at its ends: it reaches 1, then heads back through 0.
            shuttle = Game.Body<MoveLeftRightPhysic2>(0, 0);
            shuttle.leftPos = -1;
            shuttle.rightPos = 1;
            shuttle.speed = 1;
        });
        Engine.Step(50);
        Assert.Equal(2, horizontal.transform.position.x);
        Assert.Null(horizontal.GetComponent<MoveHorizontal>());
        Assert.Equal(new Vector3(2, 1, 0).ToString(), diagonal.transform.position.ToString());
        Assert.Equal(2, obstacleX.transform.position.x);
        Assert.Equal(-1, obstacleY.transform.position.y);
        Assert.Equal(-1, up.transform.position.y);
        Assert.Equal(1, down.transform.position.y);
        Assert.Equal(1, shuttle.transform.position.x);
        Engine.Step(50);
        Assert.Equal(2, horizontal.transform.position.x);
        Assert.Equal(new Vector3(0, 0, 0).ToString(), diagonal.transform.position.ToString());
        Assert.Equal(0, obstacleX.transform.position.x, 3);
        Assert.Equal(1, obstacleY.transform.position.y);
        Assert.Equal(0, up.transform.position.y, 3);
        Assert.Equal(0, down.transform.position.y, 3);
        Assert.Equal(0, shuttle.transform.position.x, 3);
    }

    [Fact]
    public void PlatformsThePlayerStartsOrTouchesMoveAndBalance()
    {
        Game.Fresh();
        MoveVertical lift = null;
        MoveUpStopTrigger liftTrigger = null;
        MoveVerticalPhysics elevator = null;
        PlatformActivator activator = null;
        MoveLeftRightPhysic pusher = null;
        MoveOnPlayerTouch rising = null;
        MoveOnPlayerTouch2 sliding = null;
        BalanceBehaviour balance = null;
        PlatformInteractable upright = null;
        Rigidbody2DBehaviour dropping = null;
        PhysicsKinematicOnTrigger holding = null;
        Game.Scene("level_1", () =>
        {
            lift = Game.Put<MoveVertical>(0, 0);
            lift.endPos = 2;
            lift.speed = 4;
            liftTrigger = Game.Put<MoveUpStopTrigger>(0, 0);
            // The trigger holds a reference to the lift it sets moving.
            liftTrigger.script_ = lift;
            elevator = Game.Body<MoveVerticalPhysics>(0, 0);
            elevator.topPos = 1;
            elevator.bottomPos = -1;
            elevator.speed = 2;
            elevator.isUp = true;
            // The elevator stays disabled until the activator, once the player touches it, turns
            // it on.
            elevator.enabled = false;
            activator = Game.Put<PlatformActivator>(0, 0);
            activator.platformObject = new[] { elevator.gameObject };
            pusher = Game.Put<MoveLeftRightPhysic>(0, 0, "Untagged", typeof(Rigidbody2D));
            // Zero gravity keeps the pusher's body from falling, so only its x motion changes.
            pusher.GetComponent<Rigidbody2D>().gravityScale = 0;
            pusher.speed = 2;
            rising = Game.Body<MoveOnPlayerTouch>(0, 0);
            rising.speed = 1;
            rising.direction = MoveOnPlayerTouch.UP;
            sliding = Game.Put<MoveOnPlayerTouch2>(0, 0);
            sliding.direction = MoveOnPlayerTouch2.RIGHT;
            sliding.speed = 1;
            balance = Game.Put<BalanceBehaviour>(0, 0);
            // Two touch platforms are parented to the balance; only the first gets a speed and the
            // DOWN direction, and it is the one the player touches.
            for (int i = 0; i < 2; i++)
                Game.Body<MoveOnPlayerTouch>(0, 0).transform.parent = balance.transform;
            balance.transform.GetChild(0).GetComponent<MoveOnPlayerTouch>().speed = 1;
            balance.transform.GetChild(0).GetComponent<MoveOnPlayerTouch>().direction = MoveOnPlayerTouch.DOWN;
            upright = Game.Put<PlatformInteractable>(0, 0, "Untagged", typeof(Rigidbody2D));
            dropping = Game.Body<Rigidbody2DBehaviour>(0, 0);
            dropping.GetComponent<Rigidbody2D>().isKinematic = true;
            dropping.changeCenterOfMass = true;
            dropping.center_of_mass = new Vector2(0.5f, 0);
            holding = Game.Put<PhysicsKinematicOnTrigger>(0, 0, "Untagged", typeof(Rigidbody2D));
        });
        // The player is made after the scene, with both its tag and its name set to player.
        Transform player = Game.Put<BoxCollider2D>(0, 0, "player").transform;
        player.gameObject.name = "player";
        // Ten steps before any touch confirm that lift, elevator and pusher stay put until the
        // player acts.
        Engine.Step(10);
        Assert.Equal(0, lift.transform.position.y);
        Assert.Equal(0, elevator.transform.position.y);
        Assert.Equal(0, pusher.transform.position.x);

        foreach (Component trigger in new Component[] { liftTrigger, activator, rising, balance.transform.GetChild(0), holding })
            Game.Touch(trigger, player);
        foreach (Component body in new Component[] { pusher, sliding })
            Game.Hit(body, player, new Vector2(0, 0));
        // Landing on a tile_top object is what releases dropping from kinematic and applies its
        // centre of mass.
        Game.Hit(dropping, Game.Put<BoxCollider2D>(0, 0, "tile_top"), new Vector2(0, 0));
        Engine.Step(26);
        Assert.Equal(2, lift.transform.position.y, 1);
        Assert.Equal(1, elevator.transform.position.y, 1);
        Assert.True(pusher.transform.position.x > 0.5f);
        Assert.Equal(0.5f, rising.transform.position.y, 1);
        Assert.Equal(0.5f, sliding.transform.position.x, 1);
        // Touching the first child drives it down to -0.5 while the second child rises to +0.5
        // over the same steps.
        Assert.Equal(-0.5f, balance.transform.GetChild(0).localPosition.y, 1);
        Assert.Equal(0.5f, balance.transform.GetChild(1).localPosition.y, 1);
        Assert.Equal(90, upright.transform.rotation.eulerAngles.z, 2);
        Assert.False(dropping.GetComponent<Rigidbody2D>().isKinematic);
        Assert.Equal(0.5f, dropping.GetComponent<Rigidbody2D>().centerOfMass.x);
        Assert.True(holding.GetComponent<Rigidbody2D>().isKinematic);

        // After the player leaves, rising stops where it is and holding stops being kinematic. A
        // tile_left hit sends the pusher back, and leaving a platform makes dropping kinematic
        // again.
        Game.Touch(rising, player, "OnTriggerExit2D");
        Game.Touch(holding, player, "OnTriggerExit2D");
        Game.Hit(pusher, Game.Put<BoxCollider2D>(0, 0, "tile_left"), new Vector2(0, 0));
        Game.Hit(dropping, Game.Put<BoxCollider2D>(0, 0, "platform"), new Vector2(0, 0), "OnCollisionExit2D");
        float risen = rising.transform.position.y, pushed = pusher.transform.position.x;
        Engine.Step(25);
        Assert.Equal(risen, rising.transform.position.y);
        Assert.True(pusher.transform.position.x < pushed);
        // The elevator keeps cycling and is passing 0 on its way down after 25 more steps.
        Assert.Equal(0, elevator.transform.position.y, 1);
        Assert.False(holding.GetComponent<Rigidbody2D>().isKinematic);
        Assert.True(dropping.GetComponent<Rigidbody2D>().isKinematic);
    }
}
