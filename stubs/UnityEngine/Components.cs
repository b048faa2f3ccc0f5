// Engine stand-in, not the engine: the built-in components that the game's scripts call. Nothing is
// drawn or heard: animations and sounds only note what was played. Colliders are plain boxes along the
// world axes (centre transform.position, size transform.localScale), with no simulation.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum CollisionFlags
    {
        None = 0,
        Below = 4
    }

    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;

        public bool Raycast(Ray ray, out RaycastHit hit, float maxDistance) =>
            Physics.Cast(ray, out hit, maxDistance, this);
    }

    public class BoxCollider : Collider
    {
    }

    public class CharacterController : Collider
    {
        public Vector3 velocity;

        /// <summary>Moves by motion, but not down through the top of a solid box below the centre; ending on
        /// such a top reports Below.</summary>
        public CollisionFlags Move(Vector3 motion)
        {
            Vector3 from = transform.position, to = from + motion;
            float half = System.Math.Abs(transform.localScale.y) * 0.5f;
            var flags = CollisionFlags.None;
            // Only downward motion onto box tops is stopped; sideways and upward moves pass
            // through every collider, and the result is never Sides or Above, whereas Unity's
            // CharacterController collides in every direction.
            foreach (var c in Physics.Live())
                if (c != this && !c.isTrigger && Physics.Top(c, from, out float top) && top <= from.y - half + 1e-3f && to.y <= top + half)
                {
                    to.y = top + half;
                    flags = CollisionFlags.Below;
                }
            transform.position = to;
            velocity = (to - from) / Time.deltaTime;
            return flags;
        }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        /// <summary>
        /// Neither velocity nor useGravity is ever applied in this stub, whereas Unity's Rigidbody
        /// moves the object and adds gravity on each physics step.
        /// </summary>
        public bool useGravity = true;
    }

    public static class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hit) => Cast(ray, out hit, float.PositiveInfinity, null);

        public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance) => Cast(ray, out hit, maxDistance, null);

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit) =>
            Cast(new Ray(origin, direction), out hit, float.PositiveInfinity, null);

        internal static Collider[] Live() => Host.scene.Where(g => g.activeInHierarchy)
            .SelectMany(g => g.components.OfType<Collider>()).Where(c => c.enabled).ToArray();

        internal static bool Cast(Ray ray, out RaycastHit hit, float maxDistance, Collider only)
        {
            hit = default;
            float best = maxDistance;
            foreach (var c in Live())
                if ((only == null || c == only) && Enter(c, ray, out float t) && t <= best)
                {
                    best = t;
                    hit = new RaycastHit { collider = c, distance = t, point = ray.origin + ray.direction * t };
                }
            return hit.collider != null;
        }

        static bool Enter(Collider c, Ray ray, out float enter)
        {
            Vector3 centre = c.transform.position, half = c.transform.localScale * 0.5f;
            float near = float.NegativeInfinity, far = float.PositiveInfinity;
            for (int axis = 0; axis < 3; axis++)
            {
                float o = Get(ray.origin, axis), d = Get(ray.direction, axis);
                float min = Get(centre, axis) - System.Math.Abs(Get(half, axis));
                float max = Get(centre, axis) + System.Math.Abs(Get(half, axis));
                if (System.Math.Abs(d) < 1e-8f)
                {
                    if (o < min || o > max) near = float.PositiveInfinity;
                    continue;
                }
                float t1 = (min - o) / d, t2 = (max - o) / d;
                near = System.Math.Max(near, System.Math.Min(t1, t2));
                far = System.Math.Min(far, System.Math.Max(t1, t2));
            }
            enter = near;
            return near <= far && near > 0 && !float.IsInfinity(near);
        }

        internal static bool Overlap(Collider a, Collider b)
        {
            Vector3 d = a.transform.position - b.transform.position;
            Vector3 s = (a.transform.localScale + b.transform.localScale) * 0.5f;
            for (int axis = 0; axis < 3; axis++)
                if (System.Math.Abs(Get(d, axis)) >= System.Math.Abs(Get(s, axis))) return false;
            return true;
        }

        /// <summary>The top of c's box, when p stands within its x and z.</summary>
        internal static bool Top(Collider c, Vector3 p, out float top)
        {
            Vector3 d = p - c.transform.position, half = c.transform.localScale * 0.5f;
            top = c.transform.position.y + System.Math.Abs(half.y);
            return System.Math.Abs(d.x) <= System.Math.Abs(half.x) && System.Math.Abs(d.z) <= System.Math.Abs(half.z);
        }

        static float Get(Vector3 v, int axis) => axis == 0 ? v.x : axis == 1 ? v.y : v.z;
    }

    public class Material : Object
    {
        public Color color = Color.white;
        readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
        readonly HashSet<string> keywords = new HashSet<string>();

        public void SetColor(string property, Color value) => colors[property] = value;

        public Color GetColor(string property) => colors.TryGetValue(property, out var c) ? c : default;

        public void EnableKeyword(string keyword) => keywords.Add(keyword);

        public bool IsKeywordEnabled(string keyword) => keywords.Contains(keyword);
    }

    public class Renderer : Component
    {
        Material[] own = new Material[0];

        public Material[] materials { get => (Material[])own.Clone(); set => own = (Material[])value.Clone(); }

        /// <summary>
        /// Unity's Renderer.material can also be assigned, and its getter gives an instanced copy.
        /// Here it is read-only and hands back the same object as materials[0].
        /// </summary>
        public Material material
        {
            get
            {
                if (own.Length == 0) own = new[] { new Material() };
                return own[0];
            }
        }
    }

    public class Animation : Behaviour
    {
        public readonly List<string> played = new List<string>();

        /// <summary>
        /// Always false here, whereas Unity reports true while an animation plays.
        /// </summary>
        public bool isPlaying => false;

        public bool Play() => Play("");

        public bool Play(string animation)
        {
            played.Add(animation);
            return true;
        }
    }

    public class AudioClip : Object
    {
        public AudioClip(string name) => this.name = name;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public readonly List<AudioClip> played = new List<AudioClip>();
        public readonly List<float> volumes = new List<float>();

        /// <summary>
        /// Always false, whereas Unity reports true while a clip plays. Play here only records clip
        /// at volume 1, the same as PlayOneShot.
        /// </summary>
        public bool isPlaying => false;

        public void Play() => PlayOneShot(clip);

        public void PlayOneShot(AudioClip clip) => PlayOneShot(clip, 1);

        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            played.Add(clip);
            volumes.Add(volumeScale);
        }
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60;

        public static Camera main => Host.scene.Where(g => g.activeInHierarchy && g.tag == "MainCamera")
            .Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);

        public Ray ScreenPointToRay(Vector3 position)
        {
            float tan = Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad), aspect = (float)Screen.width / Screen.height;
            var local = new Vector3((2 * position.x / Screen.width - 1) * tan * aspect, (2 * position.y / Screen.height - 1) * tan, 1);
            return new Ray(transform.position, transform.rotation * local);
        }
    }

    public class GUIElement : Behaviour
    {
        public Color color = Color.white;

        public bool HitTest(Vector3 screenPosition)
        {
            Vector3 centre = transform.position, size = transform.localScale;
            return System.Math.Abs(screenPosition.x / Screen.width - centre.x) <= size.x / 2
                && System.Math.Abs(screenPosition.y / Screen.height - centre.y) <= size.y / 2;
        }
    }

    public class GUIText : GUIElement
    {
        public string text = "";
    }

    public class GUITexture : GUIElement
    {
    }

    public class GUILayer : Behaviour
    {
        public GUIElement HitTest(Vector3 screenPosition) => Host.scene.Where(g => g.activeInHierarchy)
            .SelectMany(g => g.components.OfType<GUIElement>())
            .Where(e => e.enabled && e.HitTest(screenPosition))
            .OrderByDescending(e => e.transform.position.z).FirstOrDefault();
    }

    public class TextMesh : Component
    {
        public string text = "";
    }
}
