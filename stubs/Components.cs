// Stand-in for the Unity components that src/ uses: no physics solver, renderer or audio device, only
// the state the scripts set and read, and a Rigidbody2D that the frame loop moves by its velocity.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float mass = 1;

        public void AddForce(Vector2 force)
        {
            velocity += force * (Time.deltaTime / mass);
        }
    }

    public class Collider2D : Component
    {
    }

    // What a contact message carries: the other object.
    public class Collision2D
    {
        public Collision2D(GameObject gameObject)
        {
            this.gameObject = gameObject;
        }

        public GameObject gameObject { get; }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;

        public static implicit operator bool(RaycastHit2D hit) => hit.collider != null;
    }

    public static class Physics2D
    {
        // There are no colliders to hit here.
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
        {
            return new RaycastHit2D();
        }
    }

    public class Animator : Component
    {
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetFloat(string name, float value) => floats[name] = value;

        public float GetFloat(string name) => floats.GetValueOrDefault(name);

        public void SetBool(string name, bool value) => bools[name] = value;

        public bool GetBool(string name) => bools.GetValueOrDefault(name);

        // A trigger reads back as a bool that stays set.
        public void SetTrigger(string name) => bools[name] = true;
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Component
    {
        float level = 1;

        public AudioClip clip;

        public bool isPlaying { get; private set; }

        public float volume
        {
            get => level;
            set => level = System.Math.Clamp(value, 0f, 1f);
        }

        public void Play() => isPlaying = true;
    }

    public class Material
    {
        readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();

        public bool HasProperty(string name) => colors.ContainsKey(name);

        public void SetColor(string name, Color value) => colors[name] = value;

        public Color GetColor(string name) => colors[name];
    }

    public class MeshRenderer : Component
    {
        public bool enabled = true;
        public Material material;
    }

    // An orthographic camera of pixelWidth by pixelHeight that sees orthographicSize units above and
    // below its centre.
    public class Camera : Component
    {
        public float orthographicSize = 5;
        public int pixelWidth = 800;
        public int pixelHeight = 600;

        public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float unit = 2 * orthographicSize / pixelHeight;
            Vector3 centre = transform.position;
            return new Vector3(centre.x + (position.x - pixelWidth / 2f) * unit, centre.y + (position.y - pixelHeight / 2f) * unit, centre.z + position.z);
        }
    }
}
