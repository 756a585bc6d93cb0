/*
 * Loads the level and checks each hazard from the scene builder. Each test places the player, or a
 * body that is not the player, at the hazard's x and steps frames, then reads positions, health
 * and line renderer state. Timings count 0.02-second frames, so 50 frames is one second.
 */
using UnityEngine;
using Xunit;

public class LevelTests : Game
{
    [Fact]
    public void SpikesOpenCloseAndReopenAndHurt()
    {
        Level();
        // At 30 frames (0.6 s) the spikes are up at 0.5, at 180 they are down at -1, and by 430
        // they are up again.
        Run(30);
        Assert.Equal(0.5f, At("Spikes").y, 3);
        Run(150);
        Assert.Equal(-1, At("Spikes").y, 3);
        Run(250);
        Assert.Equal(0.5f, At("Spikes").y, 3);

        PlaceAt(Player, 10, 1);
        Run(1);
        Assert.Equal(95, Health.health);
    }

    [Fact]
    public void TheLaserHurtsThePlayerInItsBeamOnly()
    {
        Level();
        PlaceAt(Player, 24, 1);
        // At x 24 the player is off the beam, which runs straight down at x 26.
        Run(1);
        Assert.Equal(100, Health.health);
        Assert.Equal(26, Get<LineRenderer>("Laser").GetPosition(1).x);

        PlaceAt(Player, 26, 1);
        Run(1);
        Assert.Equal(80, Health.health);
        Assert.True(Get<LineRenderer>("Laser").enabled);
        Assert.Equal(6, Get<LineRenderer>("Laser").GetPosition(0).y);
        Player.GetComponent<Respawner>().enabled = false;
        // The respawner is off, so the player stays in the beam. Ten frames bring no second hit,
        // but 60 frames (1.2 s) do, taking health from 80 to 60.
        Run(10);
        Assert.Equal(80, Health.health);
        Run(50);
        Assert.Equal(60, Health.health);
    }

    [Fact]
    public void AnIntervalLaserGoesOffAndOn()
    {
        Level();
        Get<Laserbeams>("Laser").static_laser = false;
        Run(1);
        Assert.False(Get<LineRenderer>("Laser").enabled);
        Run(105);
        Assert.True(Get<LineRenderer>("Laser").enabled);
        Run(100);
        Assert.False(Get<LineRenderer>("Laser").enabled);
    }

    [Fact]
    public void ThePlatformCarriesThePlayerDownAndTurnsAtItsLimits()
    {
        Level();
        PlaceAt(Player, 48, 1);
        Run(40);
        Assert.True(At("Platform").y < -1);
        // 1.25 is the platform's half height of 0.25 plus the player's half height of 1, so the
        // player stands on the platform's top.
        Assert.Equal(At("Platform").y + 1.25f, Player.transform.position.y, 1);
        float lowest = 0, highest = -5;
        for (int i = 0; i < 400; i++)
        {
            Run(1);
            lowest = System.Math.Min(lowest, At("Platform").y);
            highest = System.Math.Max(highest, At("Platform").y);
        }
        Assert.InRange(lowest, -4.7f, -4.6f);
        Assert.InRange(highest, 1f, 1.1f);
    }

    [Fact]
    public void ObstaclesShowWhileThePlayerIsInTheirZone()
    {
        Level();
        Stranger(70, 1);
        Run(2);
        Assert.False(Scenes.Find("ObstacleOne").activeSelf);

        PlaceAt(Player, 70, 1);
        Run(2);
        Assert.True(Scenes.Find("ObstacleOne").activeSelf);
        Assert.True(Scenes.Find("ObstacleTwo").activeSelf);
        PlaceAt(Player, 60, 1);
        Run(2);
        Assert.False(Scenes.Find("ObstacleOne").activeSelf);
        Assert.False(Scenes.Find("ObstacleTwo").activeSelf);
    }

    [Fact]
    public void AShotCostsHealthAndFliesTheWayThePlayerFaces()
    {
        Level();
        Run(1, KeyCode.C);
        // The shot itself costs 5 health, and it starts at ShootFrom, x 1.
        Assert.Equal(95, Health.health);
        GameObject shot = Scenes.Find("Shot(Clone)");
        Assert.Equal(1, shot.transform.position.x, 3);
        Run(5);
        Assert.True(shot.transform.position.x > 1.5f);

        // Ten frames to the left turn the player round, so the next shot moves toward smaller x.
        Run(10, KeyCode.LeftArrow);
        Object.Destroy(shot);
        Run(1, KeyCode.C);
        shot = Scenes.Find("Shot(Clone)");
        float fired = shot.transform.position.x;
        Run(5);
        Assert.True(shot.transform.position.x < fired - 0.5f);
    }

    [Fact]
    public void AShotPressesTheButtonThatOpensWallsAndStopsTheLaser()
    {
        Level();
        PlaceAt(Player, 20, 1);
        Run(2);
        Run(1, KeyCode.C);
        // From x 21 the shot moves 0.2 a frame. Its 0.3 box meets the button's edge at x 31.75
        // after about 53 frames, inside these 60.
        Run(60);
        Assert.True(Get<ShotCheck>("ShotButton").buttonActivated);
        Assert.True(At("ShotButton").y < 1);
        Assert.True(At("ButtonBase").y < 0.3f);
        Assert.True(At("ShootWall1").y > -2);
        Assert.True(At("ShootWall2").x < 34);

        PlaceAt(Player, 26, 1);
        Run(1);
        // The 5 lost is the shot's cost; the stopped laser takes nothing.
        Assert.Equal(95, Health.health);
        Assert.False(Get<LineRenderer>("Laser").enabled);
    }

    [Fact]
    public void TheButtonTakesShotsAndThePlayerOnly()
    {
        Level();
        Stranger(32, 1);
        Run(2);
        Assert.False(Get<ShotCheck>("ShotButton").buttonActivated);

        PlaceAt(Player, 32, 1);
        Run(1);
        Assert.True(Get<ShotCheck>("ShotButton").buttonActivated);
    }

    [Fact]
    public void CamerasFollowThePlayerAcrossOnly()
    {
        Level();
        PlaceAt(Player, 40, 1);
        Run(1);
        Assert.InRange(At("Camera").x, 1, 40);
        Run(100);
        // 43 is the player's x of 40 plus the camera's offset of 3. Both cameras keep their own
        // height.
        Assert.Equal(43, At("Camera").x, 1);
        Assert.Equal(2, At("Camera").y);
        Assert.Equal(40, At("MiniCamera").x, 1);
        Assert.Equal(20, At("MiniCamera").y);
    }
}
