/*
 * Drives the game from standard input, one command per line. Each command's button click or held
 * keys is applied, the engine steps the given number of frames, and then State prints a one-line
 * summary of the active scene. The jump and sprint counts from the arguments are set on Scenes
 * before Register and the first Engine.Load.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Video;

// Plays the engine's part: each line read is one frame's held keys, led by a count of frames to hold them,
// or the name of a button to click; after it, one line of state. Two numbers given as arguments start the
// level's player as a playtester who has spent that many jumps and sprints.
if (args.Length == 2)
{
    Scenes.JumpsUsed = int.Parse(args[0]);
    Scenes.SprintsUsed = int.Parse(args[1]);
}
Scenes.Register();
Engine.Load("Menu");
string line;
while ((line = Console.ReadLine()) != null)
{
    List<string> words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries).ToList();
    int frames = 1;
    // A leading number becomes the frame count and is dropped. So "3 RightArrow Space" holds both
    // keys for three frames, and "3" alone runs three frames with no keys, since All is true for
    // an empty list.
    if (words.Count > 0 && int.TryParse(words[0], out int count))
    {
        frames = count;
        words.RemoveAt(0);
    }
    // A single remaining word is tried as a button first, so a name that is both a button and a
    // key clicks the button; a missing or inactive button falls through to the key check.
    Button button = words.Count == 1 ? Scenes.Find(words[0])?.GetComponent<Button>() : null;
    if (button && button.isActiveAndEnabled)
    {
        button.onClick.Invoke();
        Input.Hold();
    }
    else if (words.All(word => Enum.TryParse(word, out KeyCode _)))
    {
        Input.Hold(words.Select(Enum.Parse<KeyCode>).ToArray());
    }
    else
    {
        Console.WriteLine("no such key or button: " + line);
        // A line that is neither steps no frames and prints no state.
        continue;
    }
    for (int i = 0; i < frames; i++)
    {
        Engine.Step();
    }
    Console.WriteLine(State());
}

static string State()
{
    // The scene name always leads; flags that do not apply are added as empty strings and dropped
    // by the final filter, so they leave no gaps.
    List<string> state = new List<string> { SceneManager.GetActiveScene().name };
    GameObject player = Scenes.Find("Player");
    if (player)
    {
        movement move = player.GetComponent<movement>();
        state.Add($"pos {player.transform.position} vel {player.GetComponent<Rigidbody2D>().velocity} health {player.GetComponent<PlayerHealth>().health}");
        state.Add($"camera {Scenes.Find("Camera").transform.position.x:0.00}");
        state.Add($"run {move.runSpeed}{(move.sprint ? " sprinting" : "")} gravity {player.GetComponent<Rigidbody2D>().gravityScale}");
        state.Add("bars " + string.Join("/", new[] { "HealthBar", "JumpBar", "SprintBar" }.Select(bar => Scenes.Find(bar).GetComponent<RectTransform>().sizeDelta.y)));
        state.Add(Scenes.Find("PauseMenu").activeSelf ? "paused" : "");
        state.Add(Scenes.Find("DeathScreen").activeSelf ? "dead" : "");
        state.Add(Scenes.Find("ShotButton").GetComponent<ShotCheck>().buttonActivated ? "shot button pressed" : "");
        state.Add(Scenes.Find("Laser").GetComponent<LineRenderer>().enabled ? "" : "laser off");
        state.Add(Scenes.Find("Block") ? "" : "block smashed");
        state.Add(Scenes.Find("ObstacleOne").activeSelf ? "obstacles shown" : "");
    }
    else
    {
        state.Add(Scenes.Find("Skip").activeSelf ? "skip shown" : "");
    }
    // Only root objects are searched, so a playing VideoPlayer on a child object is not listed.
    foreach (VideoPlayer video in SceneManager.GetActiveScene().GetRootGameObjects().Select(o => o.GetComponent<VideoPlayer>()).Where(v => v && v.isPlaying))
    {
        state.Add($"{video.gameObject.name} at {video.time:0.00} s");
    }
    return string.Join(" ", state.Where(s => s != ""));
}
