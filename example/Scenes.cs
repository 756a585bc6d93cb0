/*
 * Registers a builder for each scene name with the engine, and each builder makes that scene's
 * objects and links their script fields in code. Menu makes a Switch_Scene with three video
 * objects and buttons whose click listeners call its methods. Level places the player with its
 * scripts, then each hazard along the x axis, handing each one the player, the shot button or the
 * hidden objects it uses. The small builders return the object they make, so calls can chain.
 * JumpsUsed and SprintsUsed are static state that Level reads while building, so they must be set
 * before the scene loads.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Video;

// Builds in code the scenes that the scripts name, wired as the editor would wire them.
public static class Scenes
{
    /// <summary>
    /// Layer number given to the two floors and the moving platform. It becomes the mask 1 &lt;&lt;
    /// 8 = 256 for the controller's m_WhatIsGround, so an object left on layer 0 is not in that
    /// mask.
    /// </summary>
    public const int Ground = 8;

    // A playtester's jumps and sprints already spent, as the level's player starts with them.
    public static int JumpsUsed;
    /// <summary>
    /// Engine.Reset and the test base class leave both counts as they are, so a value set once is
    /// read by every later Level build until it is set back.
    /// </summary>
    public static int SprintsUsed;

    /// <summary>
    /// The indexer writes over any existing key, so calling this before every test never throws on
    /// a duplicate. SampleScene and Level two share one builder, so both load the same layout.
    /// </summary>
    public static void Register()
    {
        Engine.Scenes["Menu"] = Menu;
        Engine.Scenes["SampleScene"] = Level;
        Engine.Scenes["Level two"] = Level;
    }

    public static GameObject Find(string name)
    {
        // Looks only at objects without a parent, so children such as GroundCheck and the
        // kept-aside Shot prefab are not found. It gives null when no name matches and the first
        // match when several do.
        return SceneManager.GetActiveScene().GetRootGameObjects().FirstOrDefault(o => o.name == name);
    }

    // Sets a field as the editor's inspector sets it, a private one too.
    public static void Set(object target, string field, object value)
    {
        // GetField gives null for a name the type does not declare, which makes SetValue throw
        // NullReferenceException. A value of the wrong type throws ArgumentException, and private
        // fields declared on a base type are not found.
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
    }

    static GameObject Make(string name, float x, float y, params Type[] components)
    {
        GameObject made = new GameObject(name, components);
        made.transform.position = new Vector3(x, y, 0);
        return made;
    }

    /// <summary>
    /// The parent is set before localPosition, so the offset is measured from the parent:
    /// GroundCheck at (0, -1) under the player at (0, 1) lands at world (0, 0), the player's feet.
    /// </summary>
    static GameObject Child(GameObject parent, string name, float x, float y)
    {
        GameObject child = new GameObject(name);
        child.transform.parent = parent.transform;
        child.transform.localPosition = new Vector3(x, y, 0);
        return child;
    }

    /// <summary>
    /// Returns the owner rather than the collider, so a Make call can be wrapped and the result
    /// chained. The box is centred on the object: the player's 1 by 2 box at y 1 spans y 0 to 2, so
    /// it starts resting on the floor, whose top is at y 0.
    /// </summary>
    static GameObject Box(GameObject owner, float width, float height, bool trigger = false)
    {
        BoxCollider2D box = owner.AddComponent<BoxCollider2D>();
        box.size = new Vector2(width, height);
        box.isTrigger = trigger;
        return owner;
    }

    /// <summary>
    /// Starts inactive, so none of its components run until a script holding the reference
    /// activates it.
    /// </summary>
    static GameObject Hidden(string name, float x, float y)
    {
        GameObject hidden = Make(name, x, y);
        hidden.SetActive(false);
        return hidden;
    }

    /// <summary>
    /// Listeners are added in the order given and run in that order on a click.
    /// </summary>
    static GameObject Button(string name, params UnityAction[] calls)
    {
        GameObject button = new GameObject(name, typeof(RectTransform), typeof(Button));
        foreach (UnityAction call in calls)
        {
            button.GetComponent<Button>().onClick.AddListener(call);
        }
        return button;
    }

    static void Menu()
    {
        Switch_Scene menu = new GameObject("Menu").AddComponent<Switch_Scene>();
        menu.Scene_Name = "SampleScene";
        menu.video = new GameObject("VideoOne", typeof(VideoPlayer), typeof(VideoPLayerScript));
        menu.videotwo = new GameObject("VideoTwo", typeof(VideoPlayer), typeof(teddy));
        menu.videothree = new GameObject("VideoThree", typeof(VideoPlayer), typeof(stop));
        Button("Play", menu.SwitchScene);
        Button("PlayVideoOne", menu.PlayVideoOne);
        Button("PlayVideoTwo", menu.PlayVideoTwo);
        Button("PlayVideoThree", menu.PlayVideoThre);
        // A click runs StopVideoAndStart before SwitchScene. The button starts hidden, and the
        // first video's script is given it through skip_button.
        GameObject skip = Button("Skip", menu.StopVideoAndStart, menu.SwitchScene);
        skip.SetActive(false);
        menu.video.GetComponent<VideoPLayerScript>().skip_button = skip;
    }

    // Left to right: start, spikes, a checkpoint, a laser and the shot button that stops it, a checkpoint,
    // a pit with a moving platform over a fall zone, a flat, an obstacle zone, a smashable block, the end.
    static void Level()
    {
        // The bars come first, so that they start from the player's values before a playtester's are applied.
        GameObject healthBar = Make("HealthBar", -8, 5, typeof(RectTransform), typeof(HealthBar));
        GameObject jumpBar = Make("JumpBar", -8, 4, typeof(RectTransform), typeof(Jump_Power));
        GameObject sprintBar = Make("SprintBar", -8, 3, typeof(RectTransform), typeof(Spring_power));
        GameObject player = Box(Make("Player", 0, 1), 1, 2);
        player.tag = "Player";
        Rigidbody2D body = player.AddComponent<Rigidbody2D>();
        Animator animator = player.AddComponent<Animator>();
        CharacterController2D controller = player.AddComponent<CharacterController2D>();
        controller.animator = animator;
        Set(controller, "m_WhatIsGround", (LayerMask)(1 << Ground));
        Set(controller, "m_GroundCheck", Child(player, "GroundCheck", 0, -1).transform);
        Set(controller, "m_CeilingCheck", Child(player, "CeilingCheck", 0, 1).transform);
        PlayerHealth health = player.AddComponent<PlayerHealth>();
        health.health = 100;
        health.player = player;
        health.DeathScreen = Hidden("DeathScreen", 0, 0);
        movement move = player.AddComponent<movement>();
        move.controller = controller;
        move.rb = body;
        move.animator = animator;
        move.gravityIncreased = 0.5f;
        move.runSpeedIncrease = 10;
        move.runSpeedDecrease = 12;
        move.jumping_bar = jumpBar;
        move.sprint_bar = sprintBar;
        // True when either count is above zero: JumpsUsed 2 with SprintsUsed 0 gives 2 + 0 > 0, so
        // the flag is set along with the counts below.
        move.playtester_used = JumpsUsed + SprintsUsed > 0;
        move.jumps_used = JumpsUsed;
        move.sprints_used = SprintsUsed;
        Respawner respawner = player.AddComponent<Respawner>();
        Shooting shooting = player.AddComponent<Shooting>();
        shooting.animator = animator;
        // One unit in front of the player, so a shot fired from the start position appears at x 1.
        shooting.shootFrom = Child(player, "ShootFrom", 1, 0).transform;
        shooting.shooting_damage = 5;
        // The prefab lies outside the running scene, so its own box and script never move or
        // collide; only its clones do. The shot gets no Rigidbody2D, so it only meets boxes whose
        // object has one, such as the player or the shot button.
        shooting.shot = Box(Engine.Prefab("Shot"), 0.3f, 0.3f, true);
        shooting.shot.AddComponent<Shot>();
        player.AddComponent<Smashing>().isSprinting = move;

        // Floor spans x -10 to 45 and FloorTwo spans x 51 to 160, both with their top at y 0. The
        // six-unit gap between them is the pit.
        Box(Make("Floor", 17.5f, -0.5f), 55, 1).layer = Ground;
        Box(Make("FloorTwo", 105.5f, -0.5f), 109, 1).layer = Ground;
        // Builds checkpoints at x 0, 20 and 40, named Checkpoint0, Checkpoint20 and Checkpoint40
        // and kept in that order. ToArray builds them once, so the next line adds RespawnPoint to
        // these same objects rather than to new ones.
        respawner.spawnPoints = new[] { 0, 20, 40 }.Select(x => Box(Make("Checkpoint" + x, x, 1), 1, 2, true)).ToArray();
        Array.ForEach(respawner.spawnPoints, point => point.AddComponent<RespawnPoint>());

        // The trigger starts inside the floor, at y -1.5 to -0.5. The two marker objects give the
        // heights it travels between: y 0.5 open and y -1 closed.
        spikesOpenClose spikes = Box(Make("Spikes", 10, -1), 1, 1, true).AddComponent<spikesOpenClose>();
        spikes.obstaclesOpenPosition = Make("SpikesOpen", 10, 0.5f);
        spikes.obstaclesClosePosition = Make("SpikesClosed", 10, -1);
        spikes.speed = 3;

        ShotCheck check = Box(Make("ShotButton", 32, 1), 0.5f, 1, true).AddComponent<ShotCheck>();
        // The button needs its own body because the shot has none, and a pair of boxes only
        // reports contact when one of them has a Rigidbody2D. A gravity scale of 0 keeps the
        // button from falling.
        check.gameObject.AddComponent<Rigidbody2D>().gravityScale = 0;
        Make("ButtonBase", 32, 0.3f).AddComponent<Button_go_down>().shotcheck = check;
        ShootWall1 wall = Make("ShootWall1", 33, -2).AddComponent<ShootWall1>();
        wall.transform.rotation = Quaternion.Euler(0, 0, 90);
        wall.check = check;
        Make("ShootWall2", 34, 1).AddComponent<ShootWall2>().check = check;

        Laserbeams laser = Make("Laser", 26, 6).AddComponent<Laserbeams>();
        laser.transform.rotation = Quaternion.Euler(0, 0, 180);
        // The beam starts at the laser itself, at y 6. LaserEnd marks y 0, the floor's top,
        // straight below it at x 26.
        laser.Laser_point = laser.transform;
        laser.Laser_end = Make("LaserEnd", 26, 0).transform;
        laser.linerender = laser.gameObject.AddComponent<LineRenderer>();
        laser.shotCheck = check;

        // Spans x 45.25 to 50.75 inside the pit, with its top at y 0, level with the floors. It is
        // on the Ground layer so the player can stand on it.
        GameObject platform = Box(Make("Platform", 48, -0.25f), 5.5f, 0.5f);
        platform.layer = Ground;
        platform.AddComponent<Vertical_Obstacle_movement>().player = player;
        // Covers x 44 to 60 at y -9 to -7, under the whole pit.
        Box(Make("FallZone", 52, -8), 16, 2, true).AddComponent<Give_fall_damage>().damage = 10;

        GameObject flat = Box(Make("Flat", 60, 4), 4, 0.5f);
        Rigidbody2D flatBody = flat.AddComponent<Rigidbody2D>();
        flatBody.gravityScale = 0;
        // With no gravity the flat stays put and only turns, at 20 degrees a second, which is 0.4
        // degrees per 0.02-second step.
        flatBody.angularVelocity = 20;
        flat.AddComponent<RotationReset>().player = player;

        // The trigger spans x 67 to 73 and y 0 to 3; the two obstacles start hidden above it.
        ObstaclesTrigger zone = Box(Make("ObstacleZone", 70, 1.5f), 6, 3, true).AddComponent<ObstaclesTrigger>();
        zone.first = Hidden("ObstacleOne", 69, 4);
        zone.second = Hidden("ObstacleTwo", 71, 4);

        // A solid 1 by 2 box, marked only by its tag and carrying no script of its own.
        Box(Make("Block", 80, 1), 1, 2).tag = "Smashable";

        yes end = Box(Make("End", 90, 1.5f), 1, 3, true).AddComponent<yes>();
        end.video = new GameObject("EndVideo", typeof(VideoPlayer), typeof(stop));
        end.canvas = new GameObject("Canvas");

        healthBar.GetComponent<HealthBar>().Player = player;
        // Read through move, so each bar gets the same object the movement script was given.
        move.jumping_bar.GetComponent<Jump_Power>().Player = player;
        move.sprint_bar.GetComponent<Spring_power>().Player = player;

        CameraFollow camera = Make("Camera", 0, 2).AddComponent<CameraFollow>();
        camera.target = player.transform;
        // With the player held at x 40, the tests expect the camera to settle at x 43.
        camera.offset = 3;
        Make("MiniCamera", 0, 20).AddComponent<minicameraFollow>().target = player.transform;
        new GameObject("Pause").AddComponent<pauseGame>().pauseMenuUI = Hidden("PauseMenu", 0, 0);
        new GameObject("Reset").AddComponent<Reset>();
    }
}
