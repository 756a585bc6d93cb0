/*
 * Drives the player through key holds and direct calls, then reads its body, movement fields,
 * animator flags and bar heights to check running, jumping, sprinting, damage and respawning. Bars
 * are read as RectTransform height, where the tests expect health 70 to show as 700. Tests that
 * must change a value before the first frame's Start call Engine.Load directly instead of Level.
 */
using UnityEngine;
using Xunit;

public class PlayerTests : Game
{
    [Fact]
    public void RunningEasesTheVelocityAndTurnsThePlayerRound()
    {
        Level();
        Run(3, KeyCode.RightArrow);
        Assert.InRange(Body.velocity.x, 0.1f, 5.5f);
        Run(10, KeyCode.RightArrow);
        // With the arrow held, the x velocity climbs over several frames and settles at 5.6.
        Assert.Equal(5.6f, Body.velocity.x, 1);
        Assert.True(Get<Animator>("Player").GetBool("Running"));
        Assert.True(Get<Animator>("Player").GetBool("Grounded"));

        Run(20, KeyCode.LeftArrow);
        Assert.True(Body.velocity.x < 0);
        Assert.True(Get<Shooting>("Player").shootFrom.position.x < Player.transform.position.x);
        Run(1);
        Assert.False(Get<Animator>("Player").GetBool("Running"));
    }

    [Fact]
    public void JumpingSpendsJumpPower()
    {
        Level();
        Run(1, KeyCode.Space);
        Run(10);
        Assert.True(Player.transform.position.y > 1.5f);
        // One jump leaves gravity at 1.5 and the jump bar at 900 of 1000.
        Assert.Equal(1.5f, Body.gravityScale);
        Assert.Equal(900, Bar("JumpBar"));
    }

    [Fact]
    public void NoJumpAtGravityFourOrInTheAir()
    {
        Level();
        Body.gravityScale = 4;
        Run(1, KeyCode.Space);
        Run(5);
        Assert.Equal(1, Player.transform.position.y, 3);
        // At gravity 4 the player stays at y 1, yet the test still expects gravity 4.5 afterwards.
        Assert.Equal(4.5f, Body.gravityScale);

        Level();
        // Five units up, the player is in the air, so Space gives no jump and the player keeps
        // falling.
        PlaceAt(Player, 0, 5);
        Run(1, KeyCode.Space);
        Run(1);
        Assert.True(Body.velocity.y < 0);
    }

    [Fact]
    public void SprintingLastsOneAndAHalfSecondsOnTheGround()
    {
        Level();
        Run(1, KeyCode.LeftShift);
        Assert.Equal(38, Movement.runSpeed);
        // The sprint lasts 1.5 s, or 75 frames: it is still on after 71, off by 81, and run speed
        // is back from 38 to 26.
        Run(70);
        Assert.True(Movement.sprint);
        Run(10);
        Assert.False(Movement.sprint);
        Assert.Equal(26, Movement.runSpeed);
        Assert.Equal(900, Bar("SprintBar"));
    }

    [Fact]
    public void SprintNeedsGroundAndSpeedAndEndsSoonerInTheAir()
    {
        Level();
        PlaceAt(Player, 0, 5);
        Run(1, KeyCode.LeftShift);
        Assert.False(Movement.sprint);

        Level();
        Movement.runSpeed = 13;
        Run(1, KeyCode.LeftShift);
        Assert.False(Movement.sprint);

        Level();
        Run(1, KeyCode.LeftShift);
        Run(1, KeyCode.Space);
        Run(20);
        Assert.False(Movement.sprint);
        Assert.True(Player.transform.position.y > 1.5f);
        Assert.Equal(26, Movement.runSpeed);
    }

    [Fact]
    public void DamageEndsASprintAndNoSpeedBecomesFive()
    {
        Level();
        Run(1, KeyCode.LeftShift);
        // A hit ends the sprint on the next frame, and a run speed of 0 is raised to 5.
        Health.take_damage(5);
        Run(1);
        Assert.False(Movement.sprint);

        Movement.runSpeed = 0;
        Run(1);
        Assert.Equal(5, Movement.runSpeed);
    }

    [Fact]
    public void APlaytesterStartsWithJumpsAndSprintsSpent()
    {
        Engine.Load("SampleScene");
        Movement.playtester_used = true;
        Movement.jumps_used = 2;
        Movement.sprints_used = 3;
        // The values are set after Load but before the first frame, so they are in place when
        // Start runs. Two jumps give gravity 2 and a jump bar of 800; three sprints give a sprint
        // bar of 700 and run speed 22; and the flag is cleared.
        Run(1);
        Assert.Equal(2, Body.gravityScale);
        Assert.Equal(22, Movement.runSpeed);
        Assert.False(Movement.playtester_used);
        Assert.Equal(800, Bar("JumpBar"));
        Assert.Equal(700, Bar("SprintBar"));
    }

    [Fact]
    public void DamageShrinksTheHealthBarAndDeathStopsTime()
    {
        Level();
        Health.take_damage(30);
        Assert.Equal(PlayerHealth.State.Damaged, Health.state);
        Run(1);
        Assert.Equal(700, Bar("HealthBar"));
        Assert.False(Scenes.Find("DeathScreen").activeSelf);

        Health.take_damage(70);
        Run(1);
        Assert.True(Scenes.Find("DeathScreen").activeSelf);
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void NoDamageLeavesThePlayerAlive()
    {
        Level();
        Health.take_damage(0);
        Assert.Equal(PlayerHealth.State.Alive, Health.state);
    }

    [Fact]
    public void BarsStandStillAtARunSpeedOfThirtyOrMore()
    {
        Engine.Load("SampleScene");
        PlaceAt(Player, 5, 1);
        Run(1);
        Movement.runSpeed = 30;
        Health.take_damage(20);
        Run(1);
        Assert.Equal(1000, Bar("HealthBar"));
        Assert.Equal(1000, Bar("SprintBar"));
    }

    [Fact]
    public void DamageTakesThePlayerBackToItsLastCheckpoint()
    {
        Level();
        Run(1, KeyCode.LeftShift);
        PlaceAt(Player, 20, 1);
        Run(2);
        // The checkpoint records 26 as the speed to restore.
        Assert.Equal(26, Get<RespawnPoint>("Checkpoint20").move_speed);
        Body.gravityScale = 3;
        Movement.runSpeed = 15;
        PlaceAt(Player, 35, 1);
        Get<Rigidbody2D>("Flat").angularVelocity = 20;
        Run(10);
        Assert.NotEqual(0, Scenes.Find("Flat").transform.rotation.z);

        Health.take_damage(5);
        Run(1);
        // Damage puts the player back at x 20 with gravity 1 and run speed 26, and resets the
        // flat's spin and rotation.
        Assert.Equal(20, Player.transform.position.x, 1);
        Assert.Equal(1, Body.gravityScale);
        Assert.Equal(26, Movement.runSpeed);
        Assert.Equal(PlayerHealth.State.Alive, Health.state);
        Assert.Equal(0, Scenes.Find("Flat").transform.rotation.z);
        Assert.Equal(0, Get<Rigidbody2D>("Flat").angularVelocity);
    }

    [Fact]
    public void ACheckpointRecordsOnlyThePlayersFirstPass()
    {
        Level();
        Stranger(20, 1).AddComponent<movement>().enabled = false;
        Run(2);
        // A stranger carrying a disabled movement script does not set the checkpoint.
        Assert.False(Get<RespawnPoint>("Checkpoint20").set);

        PlaceAt(Player, 20, 1);
        Run(2);
        PlaceAt(Player, 10, 1);
        Run(2);
        Movement.runSpeed = 20;
        PlaceAt(Player, 20, 1);
        Run(2);
        // The second pass, at run speed 20, leaves the 28 recorded on the first pass.
        Assert.Equal(28, Get<RespawnPoint>("Checkpoint20").move_speed);
    }

    [Fact]
    public void TheRespawnerPicksTheLastReachedPointOrNone()
    {
        Level();
        PlaceAt(Player, 20, 1);
        Run(2);
        PlaceAt(Player, 40, 1);
        Run(2);
        PlaceAt(Player, 42, 1);
        Health.take_damage(5);
        Run(1);
        Assert.Equal(40, Player.transform.position.x, 1);

        Engine.Load("SampleScene");
        // Placed at x 5 before the first frame, so no checkpoint is ever reached, and damage
        // leaves the player where it is, in the Damaged state.
        PlaceAt(Player, 5, 1);
        Run(1);
        Health.take_damage(5);
        Run(1);
        Assert.Equal(5, Player.transform.position.x, 1);
        Assert.Equal(PlayerHealth.State.Damaged, Health.state);
    }

    [Fact]
    public void TheFallZoneHurts()
    {
        Level();
        PlaceAt(Player, 48, -5);
        // Below the platform, the player falls into the fall zone, whose top is at y -7, and loses
        // 10 health.
        Run(30);
        Assert.Equal(90, Health.health);
    }

    [Fact]
    public void ASprintSmashesABlockAndAWalkDoesNot()
    {
        Level();
        PlaceAt(Player, 77, 1);
        Run(60, KeyCode.RightArrow);
        Assert.True(Scenes.Find("Block"));

        Level();
        PlaceAt(Player, 77, 1);
        // Shift with the arrow starts a sprint, and only the sprinting player smashes the block at
        // x 80.
        Run(1, KeyCode.LeftShift, KeyCode.RightArrow);
        Run(60, KeyCode.RightArrow);
        Assert.Null(Scenes.Find("Block"));
    }
}
