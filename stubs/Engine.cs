// Stand-in for the Unity engine's services (UnityEngine, UnityEngine.SceneManagement): the portrait
// screen and its orthographic camera, input, time, raycasts against box colliders, rigidbodies,
// sprites, and blank sounds and particle effects. What a person would see or hear and a console
// can't show is printed, one line each.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Screen
    {
        public static int width => 1080;
        public static int height => 1920;
    }

    /// <summary>The main camera: orthographic, half-height 5, at z -10 looking along +z.</summary>
    public sealed class Camera
    {
        const float PixelsPerUnit = 192f;

        public static Camera main { get; } = new Camera();

        public Vector3 ScreenToWorldPoint(Vector3 p) =>
            new Vector3((p.x - Screen.width / 2f) / PixelsPerUnit, (p.y - Screen.height / 2f) / PixelsPerUnit, p.z - 10f);

        public Vector3 WorldToScreenPoint(Vector3 p) =>
            new Vector3(p.x * PixelsPerUnit + Screen.width / 2f, p.y * PixelsPerUnit + Screen.height / 2f, p.z + 10f);

        public Ray ScreenPointToRay(Vector3 p) => new Ray(ScreenToWorldPoint(new Vector3(p.x, p.y, 0f)), Vector3.forward);
    }

    public enum KeyCode { Escape }

    /// <summary>Set by the host each frame.</summary>
    public static class Input
    {
        static bool held, wasHeld, escape, wasEscape;

        public static Vector3 mousePosition { get; private set; }

        public static bool GetMouseButton(int button) => held;
        public static bool GetMouseButtonDown(int button) => held && !wasHeld;
        public static bool GetMouseButtonUp(int button) => !held && wasHeld;
        public static bool GetKey(KeyCode key) => escape;
        public static bool GetKeyDown(KeyCode key) => escape && !wasEscape;

        internal static void Set(Vector3 mouse, bool button, bool escapeHeld)
        {
            wasHeld = held;
            held = button;
            wasEscape = escape;
            escape = escapeHeld;
            mousePosition = mouse;
        }
    }

    public static class Time
    {
        public static float deltaTime => 1f / 60f;
        public static float time => (float)Host.Now;
    }

    public static class Cursor
    {
        public static bool visible = true;
    }

    public static class Application
    {
        public static void OpenURL(string url) => Host.Print("url " + url);

        public static void Quit()
        {
            Host.Print("quit");
            Host.Quit = true;
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Host.Print("log " + message);
    }

    /// <summary>A box of 1 x 1 scaled by the object's localScale, unless size is set.</summary>
    public class BoxCollider : Component
    {
        public bool enabled = true;
        public Vector3 size = Vector3.one;

        internal bool Holds(float x, float y)
        {
            Vector3 centre = transform.position, scale = transform.localScale;
            return Math.Abs(x - centre.x) <= Math.Abs(size.x * scale.x) / 2f
                && Math.Abs(y - centre.y) <= Math.Abs(size.y * scale.y) / 2f;
        }

        internal float Top => transform.position.y + Math.Abs(size.y * transform.localScale.y) / 2f;
    }

    public static class Physics
    {
        /// <summary>Hits the nearest enabled box collider along the ray whose box holds its point.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance)
        {
            hit = new RaycastHit();
            float nearest = maxDistance;
            foreach (BoxCollider box in Colliders())
            {
                float distance = box.transform.position.z - ray.origin.z;
                if (distance < 0f || distance >= nearest || !box.Holds(ray.origin.x, ray.origin.y)) continue;
                nearest = distance;
                hit.transform = box.transform;
            }
            return hit.transform != null;
        }

        internal static IEnumerable<BoxCollider> Colliders()
        {
            foreach (GameObject o in Host.objects.ToArray())
            {
                BoxCollider box = o.GetComponent<BoxCollider>();
                if (box != null && box.enabled && o.activeInHierarchy) yield return box;
            }
        }
    }

    /// <summary>Gravity and added forces move the object each frame.</summary>
    public class Rigidbody : Component
    {
        Vector3 velocity;

        public bool useGravity = true;

        public void AddForce(Vector3 force) => velocity += force * Time.deltaTime;

        internal void Step()
        {
            if (useGravity) velocity.y -= 9.81f * Time.deltaTime;
            transform.position += velocity * Time.deltaTime;
        }
    }

    public class Renderer : Component
    {
        public int sortingOrder;
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
    }

    /// <summary>A blank placeholder with a name.</summary>
    public class Sprite : Object
    {
        public Sprite(string name) { this.name = name; }
    }

    /// <summary>A blank sound or effect: it plays for length seconds, or until stopped when it loops.</summary>
    public abstract class BlankClip : Component
    {
        double until = double.NegativeInfinity;

        public float length = 1f;
        public bool loop;

        public bool isPlaying => Host.Now < until;

        protected void Begin(string kind)
        {
            until = loop ? double.PositiveInfinity : Host.Now + length;
            Host.Print(kind + " " + name);
        }

        public void Stop() => until = double.NegativeInfinity;
    }

    public class AudioSource : BlankClip
    {
        public void Play() => Begin("sound");
        public void Pause() => Stop();
    }

    public class ParticleSystem : BlankClip
    {
        public void Play() => Begin("effect");

        /// <summary>
        /// While it plays, the effect hits the first collider straight below it, not its own object
        /// or its parents, and that object gets OnParticleCollision(this effect's object).
        /// </summary>
        internal void Collide()
        {
            Vector3 p = transform.position;
            BoxCollider below = null;
            foreach (BoxCollider box in Physics.Colliders())
            {
                if (box.Top > p.y || !box.Holds(p.x, box.transform.position.y) || Owns(box.transform)) continue;
                if (below == null || box.Top > below.Top) below = box;
            }
            below?.gameObject.SendMessage("OnParticleCollision", gameObject);
        }

        bool Owns(Transform t)
        {
            for (Transform own = transform; own != null; own = own.parent)
                if (own == t) return true;
            return false;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>At the end of the frame every object not kept is destroyed and the scene is built.</summary>
        public static void LoadScene(int sceneBuildIndex) => Host.pendingScene = sceneBuildIndex;
    }
}
