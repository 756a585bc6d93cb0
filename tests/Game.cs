/*
 * Gives every test class a fresh engine. xUnit builds a new instance per test, so the constructor
 * resets engine state, clears the static pause flag and registers the scenes again. Tests run one
 * at a time because all of this state is static.
 */
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from a clean engine, with the example's scenes registered.
public abstract class Game
{
    protected Game()
    {
        Engine.Reset();
        pauseGame.GameIsPaused = false;
        Scenes.Register();
    }

    protected static GameObject Player => Scenes.Find("Player");
    protected static movement Movement => Player.GetComponent<movement>();
    protected static PlayerHealth Health => Player.GetComponent<PlayerHealth>();
    protected static Rigidbody2D Body => Player.GetComponent<Rigidbody2D>();

    protected static T Get<T>(string name) => Scenes.Find(name).GetComponent<T>();
    protected static Vector3 At(string name) => Scenes.Find(name).transform.position;
    protected static float Bar(string name) => Get<RectTransform>(name).sizeDelta.y;

    /// <summary>
    /// The keys are held for every frame of the run and released when the next Run holds others.
    /// </summary>
    protected static void Run(int frames, params KeyCode[] keys)
    {
        Input.Hold(keys);
        for (int i = 0; i < frames; i++)
        {
            Engine.Step();
        }
    }

    /// <summary>
    /// The extra frame runs Awake and Start, so tests that must change values before Start call
    /// Engine.Load directly.
    /// </summary>
    protected static void Level(string name = "SampleScene")
    {
        Engine.Load(name);
        Run(1);
    }

    protected static void PlaceAt(GameObject target, float x, float y)
    {
        target.transform.position = new Vector3(x, y, 0);
    }

    // A body that is neither the player nor a shot, staying where it is put.
    protected static GameObject Stranger(float x, float y)
    {
        GameObject stranger = new GameObject("Stranger", typeof(BoxCollider2D), typeof(Rigidbody2D));
        stranger.GetComponent<Rigidbody2D>().gravityScale = 0;
        PlaceAt(stranger, x, y);
        return stranger;
    }
}
