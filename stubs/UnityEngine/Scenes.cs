// Stand-in for Unity's engine, written for these scripts: not Unity's code.
using System.Linq;
using UnityEngine.Events;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }

        public GameObject[] GetRootGameObjects() => Engine.objects.Where(o => o.transform.parent == null).ToArray();
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene() => new Scene { name = Engine.activeScene };

        // The load happens at the end of the frame.
        public static void LoadScene(string sceneName) => Engine.pendingScene = sceneName;
    }
}

namespace UnityEngine.Video
{
    // Plays no picture: its time runs on while it plays, in unscaled frames.
    public class VideoPlayer : MonoBehaviour
    {
        public double time;
        public bool isPlaying;

        public void Play() => isPlaying = true;

        public void Stop()
        {
            isPlaying = false;
            time = 0;
        }

        void Update()
        {
            if (isPlaying)
            {
                time += Time.fixedDeltaTime;
            }
        }
    }
}

namespace UnityEngine.UI
{
    public class Button : MonoBehaviour
    {
        public UnityEvent onClick = new UnityEvent();
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        event UnityAction calls;

        public void AddListener(UnityAction call) => calls += call;
        public void Invoke() => calls?.Invoke();
    }

    public class UnityEvent<T0>
    {
    }
}
