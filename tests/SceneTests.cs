/*
 * Exercises the game's scenes end to end: pausing with P, reloading with R, restarting after
 * death, menu buttons that start play and cutscene videos, and a level's end handing over to the
 * next level. Each test loads a scene through the inherited helpers, advances it with Run, then
 * checks scene names, active objects, time scale or player position.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Video;
using Xunit;

public class SceneTests : Game
{
    /// <summary>
    /// Invokes the button's onClick listeners directly, so a test presses a button without any
    /// pointer input.
    /// </summary>
    static void Click(string button) => Get<Button>(button).onClick.Invoke();

    [Fact]
    public void PPausesAndResumes()
    {
        Level();
        Run(1, KeyCode.P);
        // While paused, right arrow input must not move the player, because time scale is 0.
        Run(20, KeyCode.RightArrow);
        Assert.True(Scenes.Find("PauseMenu").activeSelf);
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(0, Player.transform.position.x);

        Run(1, KeyCode.P);
        Run(5, KeyCode.RightArrow);
        Assert.False(Scenes.Find("PauseMenu").activeSelf);
        Assert.True(Player.transform.position.x > 0);
    }

    [Fact]
    public void RReloadsEitherLevel()
    {
        foreach (string level in new[] { "SampleScene", "Level two" })
        {
            Level(level);
            GameObject before = Player;
            Run(1, KeyCode.R);
            Assert.Equal(level, SceneManager.GetActiveScene().name);
            // NotSame compares references, so the reload must create a new player object rather
            // than only keeping the scene name.
            Assert.NotSame(before, Player);
        }

        Engine.Load("Menu");
        // In the menu, R must leave the same Menu object in place, so that scene is not reloaded.
        new GameObject("Reset").AddComponent<Reset>();
        GameObject menu = Scenes.Find("Menu");
        Run(1, KeyCode.R);
        Assert.Same(menu, Scenes.Find("Menu"));
    }

    [Fact]
    public void ALevelReloadedAfterDeathRuns()
    {
        Level();
        Health.take_damage(100);
        Run(1);
        // After 100 damage time is stopped; R must restart the level with time running so the
        // player moves again.
        Assert.Equal(0, Time.timeScale);
        Run(1, KeyCode.R);
        Run(10, KeyCode.RightArrow);
        Assert.True(Player.transform.position.x > 0.1f);
    }

    [Fact]
    public void MenuButtonsStartTheGameAndPlayAndStopVideos()
    {
        Engine.Load("Menu");
        Click("PlayVideoOne");
        Click("PlayVideoTwo");
        Click("PlayVideoThree");
        Assert.True(Get<VideoPlayer>("VideoOne").isPlaying);
        Assert.True(Get<VideoPlayer>("VideoTwo").isPlaying);
        Assert.True(Get<VideoPlayer>("VideoThree").isPlaying);

        Get<Switch_Scene>("Menu").StopVideoAndStart();
        Assert.False(Get<VideoPlayer>("VideoOne").isPlaying);
        Click("Play");
        Run(1);
        Assert.Equal("SampleScene", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void CutscenesShowSkipAndChangeScenesOnTime()
    {
        Engine.Load("Menu");
        Click("PlayVideoOne");
        Run(100);
        Assert.False(Scenes.Find("Skip").activeSelf);
        // Skip stays hidden for the first 100 steps and appears within the next 2.
        Run(2);
        Assert.True(Scenes.Find("Skip").activeSelf);

        Click("PlayVideoTwo");
        // Video two must still play at step 340 and end by step 355, leaving Menu active; video
        // three switches to Level two between steps 640 and 655.
        Run(340);
        Assert.True(Get<VideoPlayer>("VideoTwo").isPlaying);
        Run(15);
        Assert.False(Get<VideoPlayer>("VideoTwo").isPlaying);
        Assert.Equal("Menu", SceneManager.GetActiveScene().name);

        Click("PlayVideoThree");
        Run(640);
        Assert.Equal("Menu", SceneManager.GetActiveScene().name);
        Run(15);
        Assert.Equal("Level two", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void TheLevelsEndPlaysItsVideoAndHidesItsCanvas()
    {
        Level();
        // The player is placed at x 90, y 1, which these checks treat as the level's end.
        PlaceAt(Player, 90, 1);
        Run(1);
        Assert.True(Get<VideoPlayer>("EndVideo").isPlaying);
        Assert.False(Scenes.Find("Canvas").activeSelf);
        Run(650);
        Assert.Equal("Level two", SceneManager.GetActiveScene().name);
    }
}
