/*
 * Drives the game's hazard, enemy, spring, water, wall and vehicle scripts through the stub engine
 * and checks where they stand after counted frames. Each test begins with Game.Fresh. It then
 * builds its objects inside a Game.Scene callback, so they exist before the scene's first frame,
 * or after Game.Play, which builds a whole Level. Contacts are sent by hand through Game.Touch and
 * Game.Hit, since the stub physics detects none. The expected values fit 50 Engine.Step frames to
 * a second, so one second of motion is the scene's first frame plus 49 more.
 */
using UnityEngine;
using Xunit;

public class HazardTests
{
    [Fact]
    public void RotatorsTurnAndOrbitAtTheirRates()
    {
        Game.Fresh();
        RotateBehaviour spinner = null;
        RotatePhysicsBehaviour wheel = null;
        RotateAroundBehaviour orbiter = null;
        RotateAroundPhysics physicsOrbiter = null;
        RotateAround2 circler = null;
        RotateAroundDynamicTarget follower = null;
        RotateLeftRight swing = null;
        // The locals are set only when the scene loads and runs build. Game.Scene then runs one
        // frame, which counts toward the timings checked below.
        Game.Scene("level_1", () =>
        {
            spinner = Game.Put<RotateBehaviour>(0, 0);
            spinner.rotationSpeed = 90;
            spinner.isRight = true;
            wheel = Game.Body<RotatePhysicsBehaviour>(0, 0);
            wheel.rotationTime = 4;
            orbiter = Game.Put<RotateAroundBehaviour>(0, 0);
            physicsOrbiter = Game.Body<RotateAroundPhysics>(0, 0);
            // dynamic sets radius and orbitTime by name on both orbiters, which are of different
            // types.
            foreach (dynamic orbit in new object[] { orbiter, physicsOrbiter })
            {
                orbit.radius = 2;
                orbit.orbitTime = 4;
            }
            orbiter.isClockWise = true;
            circler = Game.Put<RotateAround2>(2, 0);
            circler.degreePerSecond = 90;
            circler.isFrezee_Z = true;
            circler.transform.rotation = Quaternion.Euler(new Vector3(0, 0, 25));
            follower = Game.Put<RotateAroundDynamicTarget>(3, 0);
            follower.targetTransform = Game.Put<BoxCollider2D>(1, 0).transform;
            follower.rotationSpeed = 90;
            swing = Game.Put<RotateLeftRight>(0, 0);
            swing.maxAngle = 40;
            swing.minAngle = -20;
            swing.speed = 20;
            swing.isLeft = true;
        });
        // With the first frame this makes 50 frames, one second. At 90°/s clockwise the spinner
        // reaches -90, read back as 270. A 4 s turn gives a quarter, 90. A quarter of a 4 s orbit
        // of radius 2 puts the clockwise orbiter at (2, 0) and the other, left at its default
        // direction, at (-2, 0).
        Engine.Step(49);
        Assert.Equal(270, spinner.transform.eulerAngles.z, 1);
        Assert.Equal(90, wheel.transform.eulerAngles.z, 1);
        Assert.Equal("(2.00, 0.00, 0.00)", orbiter.transform.position.ToString());
        Assert.Equal("(-2.00, 0.00, 0.00)", physicsOrbiter.transform.position.ToString());
        // The circler starts at (2, 0) and turns 90° about the origin to (0, 2), while isFrezee_Z
        // holds its own tilt at 25.
        Assert.Equal("(0.00, 2.00, 0.00)", circler.transform.position.ToString());
        Assert.Equal(25, circler.transform.eulerAngles.z, 3);
        // The follower starts 2 to the right of its target at (1, 0). A quarter turn puts it 2
        // above the target, at (1, 2), with no rotation of its own.
        Assert.Equal("(1.00, 2.00, 0.00)", follower.transform.position.ToString());
        Assert.Equal(0, follower.transform.rotation.z);
        // 101 frames, about 2 s at 20°/s, bring the swing from 0 up to its maxAngle of 40.
        Engine.Step(51);
        Assert.Equal(40, swing.transform.eulerAngles.z, 1);
        // 150 more frames (3 s) carry it down 60° to minAngle -20, which eulerAngles reads as 340.
        Engine.Step(150);
        Assert.Equal(340, swing.transform.eulerAngles.z, 1);
        // 75 more frames (1.5 s) lift it 30° back up to 10.
        Engine.Step(75);
        Assert.Equal(10, swing.transform.eulerAngles.z, 1);
    }

    [Fact]
    public void TrapsFallSpawnRespawnAndBreak()
    {
        Game.Fresh();
        BridgeFallBehaviour bridge = null;
        TrapActivator trap = null;
        Spawner spawner = null;
        RespawnBehaviour respawning = null;
        ChildBehaviour breaking = null;
        Game.Scene("level_1", () =>
        {
            bridge = Game.Put<BridgeFallBehaviour>(0, 0, "Untagged", typeof(BoxCollider2D));
            bridge.waitingTime = 0.5f;
            for (int i = 0; i < 2; i++)
                Game.Make("Plank", bridge.transform, "Untagged", typeof(Rigidbody2D)).GetComponent<Rigidbody2D>().isKinematic = true;
            trap = Game.Put<TrapActivator>(0, 0);
            trap.rigidbody_2d = Game.Put<Rigidbody2D>(0, 0);
            trap.rigidbody_2d.isKinematic = true;
            spawner = Game.Put<Spawner>(4, 4);
            spawner.objectToBeSpawn = new GameObject("Rock");
            spawner.firstSpawnTime = 0.5f;
            spawner.repeatTime = 1;
            spawner.tagObject = "rock";
            spawner.tagDestroyer = "tile_top";
            respawning = Game.Put<RespawnBehaviour>(1, 1);
            respawning.tag_object = "water";
            breaking = Game.Put<ChildBehaviour>(0, 0);
        });
        Transform player = Game.Player().transform;
        Game.Touch(bridge, player);
        Game.Touch(trap, player);
        // The trap's body is released at once, before any frame runs.
        Assert.False(trap.rigidbody_2d.isKinematic);
        // 32 frames after the touch (0.64 s) are past one waitingTime of 0.5 s but short of two.
        // So the bridge has dropped its collider and only the first plank.
        Engine.Step(32);
        Assert.Null(bridge.GetComponent<BoxCollider2D>());
        Assert.False(bridge.transform.GetChild(0).GetComponent<Rigidbody2D>().isKinematic);
        Assert.True(bridge.transform.GetChild(1).GetComponent<Rigidbody2D>().isKinematic);
        // 58 frames in all (1.16 s) are past two waitingTimes, and the second plank falls too.
        Engine.Step(26);
        Assert.False(bridge.transform.GetChild(1).GetComponent<Rigidbody2D>().isKinematic);

        // This copy was spawned at firstSpawnTime. It carries the name that Instantiate gives a
        // copy and the tag set by tagObject.
        GameObject rock = Game.Objects().Find(o => o.name == "Rock(Clone)");
        Assert.Equal("rock", rock.tag);
        Assert.Equal(4, rock.transform.position.x);
        Game.Hit(rock.transform, Game.Put<BoxCollider2D>(0, 0, "tile_top"), new Vector2(4, 4));
        // The tile_top hit removes the rock. About 2.2 s have now passed, so the copy spawned at
        // 1.5 s is the only one left, and the next, due at 2.5 s, has not yet come.
        Engine.Step(50);
        Assert.DoesNotContain(rock, Game.Objects());
        Assert.Single(Game.Objects().FindAll(o => o.name == "Rock(Clone)"));

        // Moved off its start, the object returns to (1, 1), where it was put. It does so on a
        // water collision and again on a water trigger.
        respawning.transform.position = new Vector3(5, 5, 0);
        Game.Hit(respawning, Game.Put<BoxCollider2D>(0, 0, "water"), new Vector2(5, 5));
        Assert.Equal("(1.00, 1.00, 0.00)", respawning.transform.position.ToString());
        respawning.transform.position = new Vector3(5, 5, 0);
        Game.Touch(respawning, Game.Put<BoxCollider2D>(0, 0, "water"));
        Assert.Equal("(1.00, 1.00, 0.00)", respawning.transform.position.ToString());
        // A wood_spikes hit removes the object within one frame.
        Game.Hit(breaking, Game.Put<BoxCollider2D>(0, 0, "wood_spikes"), new Vector2(0, 0));
        Engine.Step();
        Assert.DoesNotContain(breaking.gameObject, Game.Objects());
    }

    [Fact]
    public void EnemiesPatrolJumpKillAndAreStomped()
    {
        Game.Fresh();
        GameData.LoadData();
        Level level = Game.Play(1);
        MosterLeftRightPhysics walker = Game.Body<MosterLeftRightPhysics>(0, 0);
        SpriteRenderer walkerSprite = walker.gameObject.AddComponent<SpriteRenderer>();
        walker.speed = 1;
        walker.rightRotation = 1;
        KillableBehaviour head = Game.Make("Head", walker.transform, "Untagged", typeof(BoxCollider2D), typeof(KillableBehaviour)).GetComponent<KillableBehaviour>();
        GameObject sting = Game.Make("Sting", walker.transform, "enemy", typeof(BoxCollider2D));
        MonsterJumpLeftRight jumper = Game.Body<MonsterJumpLeftRight>(2, 0);
        jumper.left = -1;
        jumper.right = 1;
        jumper.jumpForceX = 50;
        jumper.jumpForceY = 100;
        jumper.leftRotation = 90;
        MonsterMoveLeftRightPhysics pacer = Game.Body<MonsterMoveLeftRightPhysics>(-2, 0);
        pacer.speed = 2;
        pacer.leftPos = -1;
        pacer.rightPos = 1;
        JumpOnCollision fish = Game.Put<JumpOnCollision>(0, 0, "Untagged", typeof(Rigidbody2D));
        fish.jumpForce = 500;
        fish.tag_jump = "water";
        fish.downRotation = -30;
        GrumpyBirdBehaviour bird = Game.Put<GrumpyBirdBehaviour>(11.995f, 5);
        Engine.Step(5);

        // Untouched, the walker moves left with no y rotation. A tile_left hit turns it to the
        // right and rotates it about y.
        Assert.True(walker.GetComponent<Rigidbody2D>().velocity.x < 0);
        Assert.Equal(0, walker.transform.rotation.y);
        Game.Hit(walker, Game.Put<BoxCollider2D>(0, 0, "tile_left"), new Vector2(0, 0));
        Engine.Step(5);
        Assert.True(walker.GetComponent<Rigidbody2D>().velocity.x > 0);
        Assert.True(walker.transform.rotation.y > 0);
        Assert.True(jumper.isLeftDirection);
        // The jumper faces left with its leftRotation of 90 about y.
        Assert.Equal(90, jumper.transform.eulerAngles.y, 1);
        Game.Hit(jumper, Game.Put<BoxCollider2D>(0, 0, "tile_top"), new Vector2(2, 0));
        // The expected (-1, 2) fits a jump force of (-50, 100) on a unit mass, applied as a force
        // over a 0.02 s step to a body at rest.
        Assert.Equal("(-1.00, 2.00)", jumper.GetComponent<Rigidbody2D>().velocity.ToString());
        // The pacer starts at -2, left of its range of -1 to 1, and heads right.
        Assert.True(pacer.GetComponent<Rigidbody2D>().velocity.x > 0);
        Game.Hit(fish, Game.Put<BoxCollider2D>(0, 0, "water"), new Vector2(0, 0));
        Engine.Step();
        // The frame after the splash the fish has no tilt. 60 frames later it has reached
        // downRotation -30, read as 330.
        Assert.Equal(0, fish.transform.rotation.z);
        Engine.Step(60);
        Assert.Equal(330, fish.transform.eulerAngles.z, 1);
        Assert.DoesNotContain(bird.gameObject, Game.Objects());

        // A stomp on the head bounces the player up to 6 by the next frame. It also strips the
        // walker of its script and body and removes the sting. After 60 more frames the sprite is
        // transparent and the head is gone.
        Game.Hit(head, level.player, new Vector2(0, 0.5f));
        Engine.Step();
        Assert.Equal(6, level.player.GetComponent<Rigidbody2D>().velocity.y, 1);
        Assert.Null(walker.GetComponent<MosterLeftRightPhysics>());
        Assert.Null(walker.GetComponent<Rigidbody2D>());
        Assert.DoesNotContain(sting, Game.Objects());
        Engine.Step(60);
        Assert.Equal(0, walkerSprite.color.a);
        Assert.DoesNotContain(head.gameObject, Game.Objects());

        MonsterBehaviour monster = Game.Put<MonsterBehaviour>(0, 0);
        // The monster's hit shows the dead sprite within 5 frames and clears isNoFatality. After
        // 100 more frames the scene is built again, so Game.level holds a new Level.
        Game.Hit(monster, level.player, new Vector2(0, 0));
        Engine.Step(5);
        Assert.Same(level.player.spriteDead, level.player.GetComponent<SpriteRenderer>().sprite);
        Assert.False(RunTimeData.isNoFatality);
        Engine.Step(100);
        Assert.NotSame(level, Game.level);
    }

    [Fact]
    public void SpringThrowsThePlayerUpWithItsSoundAndShowsSprungForHalfASecond()
    {
        Game.Fresh();
        GameData.LoadData();
        SpringBehaviour spring = null;
        Game.Scene("level_1", () =>
        {
            spring = Game.Put<SpringBehaviour>(0, 0, "Untagged", typeof(SpriteRenderer), typeof(AudioSource));
            spring.forceValue = 500;
        });
        GameObject player = Game.Player();
        Game.Hit(spring, player.transform, new Vector2(0, 0.5f));
        // 10 is forceValue 500 on a unit mass times a 0.02 s step, with the player at rest.
        Assert.Equal(10, player.GetComponent<Rigidbody2D>().velocity.y);
        Assert.True(spring.GetComponent<AudioSource>().isPlaying);
        // The sprung sprite appears once the player leaves. 26 frames (0.52 s) take it past half a
        // second, when the plain spring sprite is back.
        Game.Hit(spring, player.transform, new Vector2(0, 0.5f), "OnCollisionExit2D");
        Assert.Equal("sprung", spring.GetComponent<SpriteRenderer>().sprite.name);
        Engine.Step(26);
        Assert.Equal("spring", spring.GetComponent<SpriteRenderer>().sprite.name);
    }

    [Fact]
    public void WaterSplashesWhereABodyFallsInAndLiftsFloatingBodies()
    {
        Game.Fresh();
        Water water = null;
        WaterDetector detector = null;
        Game.Scene("level_1", () =>
        {
            water = Game.Put<Water>(0, 0);
            water.pointCount = 11;
            detector = Game.Put<WaterDetector>(2, 0);
            // The detector is parented during the build, so the child indexes used below are
            // counted after it.
            detector.transform.parent = water.transform;
        });
        Rigidbody2D stone = Game.Body<BoxCollider2D>(2, 1).GetComponent<Rigidbody2D>();
        stone.velocity = new Vector2(0, -40);
        Game.Touch(detector, stone);
        Engine.Step();
        // Child 8 is expected at x 2, the point struck. Child 9 is its neighbour, and child 11
        // lies farther along.
        Transform hit = water.transform.GetChild(8), next = water.transform.GetChild(9), far = water.transform.GetChild(11);
        Assert.Equal(2, hit.position.x);
        Assert.True(hit.position.y < 0);
        Engine.Step(3);
        Assert.True(next.position.y < 0);
        // After 500 frames (10 s) the surface has settled to within 0.05 of its rest line, both
        // near the splash and far from it.
        Engine.Step(500);
        Assert.InRange(far.position.y, -0.05f, 0.05f);
        Assert.InRange(hit.position.y, -0.05f, 0.05f);

        Rigidbody2D log = Game.Put<FloatBehaviour>(2, 5, "Untagged", typeof(Rigidbody2D), typeof(BoxCollider2D)).GetComponent<Rigidbody2D>();
        // A single stay message is enough to push the floating body upward at once.
        Game.Touch(detector, log, "OnTriggerStay2D");
        Assert.True(log.velocity.y > 0);
    }

    [Fact]
    public void TransparentWallFadesOutWhileThePlayerIsInside()
    {
        Game.Fresh();
        TransparentWall wall = null;
        Game.Scene("level_1", () =>
        {
            wall = Game.Put<TransparentWall>(0, 0, "Untagged", typeof(SpriteRenderer));
            Game.Make("Brick", wall.transform, "Untagged", typeof(SpriteRenderer));
        });
        GameObject player = Game.Player();
        Game.Touch(wall, player.transform);
        // 25 frames (0.5 s) give alpha 0.5, and 51 frames in all take the wall and its child to 0,
        // a fade of about a second.
        Engine.Step(25);
        Assert.Equal(0.5f, wall.GetComponent<SpriteRenderer>().color.a, 1);
        Engine.Step(26);
        Assert.All(wall.GetComponentsInChildren<SpriteRenderer>(), s => Assert.Equal(0, s.color.a));
        Game.Touch(wall, player.transform, "OnTriggerExit2D");
        // After the player leaves, 51 frames bring every sprite back to full alpha.
        Engine.Step(51);
        Assert.All(wall.GetComponentsInChildren<SpriteRenderer>(), s => Assert.Equal(1, s.color.a));
    }

    [Fact]
    public void VehiclesCapTheirSpeedAndTurnTheirWheelsAtEachEnd()
    {
        Game.Fresh();
        VehicleBehaviour car = null;
        VehicleMoveLeftRight cart = null;
        Game.Scene("level_1", () =>
        {
            car = Game.Body<VehicleBehaviour>(0, 0);
            car.maxSpeed = 3;
            cart = Game.Put<VehicleMoveLeftRight>(0, 0);
            cart.wheel1 = Game.Put<HingeJoint2D>(0, 0);
            cart.wheel2 = Game.Put<HingeJoint2D>(0, 0);
            cart.maxLeftPos = -1;
            cart.maxRightPos = 1;
        });
        // After the first frame, wheel1 already turns at 200.
        Assert.Equal(200, cart.wheel1.motor.motorSpeed);
        car.GetComponent<Rigidbody2D>().velocity = new Vector2(-5, 4);
        cart.transform.position = new Vector3(1.5f, 0, 0);
        // One frame cuts the car's x speed from -5 to the -3 cap, keeping its sign. The cart,
        // moved past maxRightPos 1, reverses wheel2 to -200.
        Engine.Step();
        Assert.Equal(-3, car.GetComponent<Rigidbody2D>().velocity.x, 3);
        Assert.Equal(-200, cart.wheel2.motor.motorSpeed);
        cart.transform.position = new Vector3(-1.5f, 0, 0);
        // Moved past maxLeftPos -1, the cart sets both wheels back to 200.
        Engine.Step();
        Assert.Equal(200, cart.wheel1.motor.motorSpeed);
        Assert.Equal(200, cart.wheel2.motor.motorSpeed);
    }
}
