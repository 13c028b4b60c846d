// The stand-in's own frame loop, the part of Unity's player that runs the scripts: the example and the
// tests build objects, then call Frame or Run. One frame is one fixed step of 0.02 s of scaled time.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;
using UnityStandardAssets.CrossPlatformInput;

namespace UnityEngine
{
    public static class StandIn
    {
        public const float Step = 0.02f;
        static readonly List<GameObject> scene = new List<GameObject>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly Dictionary<GameObject, float> destroys = new Dictionary<GameObject, float>();
        static long frame;

        // The objects in the scene, active or not.
        public static IReadOnlyList<GameObject> Objects => scene;

        // An empty scene at time zero, with no input and PlayerPrefs read from the given file.
        public static void Reset(string playerPrefsFile = "PlayerPrefs.txt")
        {
            ClearScene();
            frame = 0;
            Time.time = 0;
            Time.timeScale = 1;
            Input.Clear();
            CrossPlatformInputManager.Clear();
            PlayerPrefs.Open(playerPrefsFile);
            SceneManager.Reset();
            Application.hasQuit = false;
        }

        // An object kept out of the scene, to be copied with Instantiate: it gets no messages and is not found.
        public static GameObject Prefab(string name)
        {
            return new GameObject(name, false);
        }

        public static void Run(int frames)
        {
            for (int i = 0; i < frames; i++)
            {
                Frame();
            }
        }

        public static void Frame()
        {
            frame++;
            foreach (MonoBehaviour behaviour in Behaviours().Where(b => !b.started))
            {
                behaviour.started = true;
                behaviour.Call("Start");
            }
            if (Time.timeScale > 0)
            {
                foreach (MonoBehaviour behaviour in Behaviours().Where(b => b.started))
                {
                    behaviour.Call("FixedUpdate");
                }
            }
            // Unity's physics step: after FixedUpdate, before Update.
            foreach (GameObject gameObject in scene.Where(g => g.activeSelf))
            {
                Rigidbody2D body = gameObject.GetComponent<Rigidbody2D>();
                if (body != null)
                {
                    gameObject.transform.position += (Vector3)(body.velocity * Time.deltaTime);
                }
            }
            foreach (MonoBehaviour behaviour in Behaviours().Where(b => b.started))
            {
                behaviour.Call("Update");
            }
            foreach (Routine routine in routines.ToList())
            {
                routine.Resume();
            }
            SceneManager.Advance();
            foreach (GameObject gameObject in destroys.Where(d => d.Value <= Time.time).Select(d => d.Key).ToList())
            {
                scene.Remove(gameObject);
                destroys.Remove(gameObject);
            }
            Time.time += Time.deltaTime;
            Input.EndFrame();
        }

        internal static void Add(GameObject gameObject)
        {
            gameObject.inScene = true;
            scene.Add(gameObject);
        }

        internal static void Destroy(GameObject gameObject, float time)
        {
            destroys[gameObject] = destroys.TryGetValue(gameObject, out float pending) ? System.Math.Min(pending, time) : time;
        }

        internal static void ClearScene()
        {
            scene.Clear();
            routines.Clear();
            destroys.Clear();
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            var routine = new Routine { owner = owner, body = body };
            routines.Add(routine);
            routine.Step();
            return routine.handle;
        }

        // Checked as it goes, so an object hidden or removed earlier in the same pass gets nothing more.
        static IEnumerable<MonoBehaviour> Behaviours()
        {
            return scene.ToList().SelectMany(g => g.components.OfType<MonoBehaviour>().ToList()).Where(b => b.gameObject.activeSelf && scene.Contains(b.gameObject));
        }

        sealed class Routine
        {
            public readonly Coroutine handle = new Coroutine();
            public MonoBehaviour owner;
            public IEnumerator body;
            object wait;
            float since;
            long stepped;

            public void Step()
            {
                if (body.MoveNext())
                {
                    wait = body.Current;
                    since = Time.time;
                    stepped = frame;
                }
                else
                {
                    handle.done = true;
                    routines.Remove(this);
                }
            }

            // A routine stops with its object; otherwise it goes on once what it waits for is over.
            public void Resume()
            {
                if (!owner.gameObject.activeSelf || !scene.Contains(owner.gameObject))
                {
                    routines.Remove(this);
                }
                else if (routines.Contains(this) && stepped < frame && Ready())
                {
                    Step();
                }
            }

            bool Ready()
            {
                switch (wait)
                {
                    case WaitForSeconds seconds:
                        return Time.time >= since + seconds.seconds;
                    case Coroutine other:
                        return other.done;
                    default:
                        return true;
                }
            }
        }
    }
}
