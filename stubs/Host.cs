// Stand-in for the Unity player loop: simulated time in fixed 1/60 s frames, input, mouse messages,
// Start, Update, coroutines, LateUpdate, deferred Destroy and scene loading. The program that plays
// the game (example/) builds the scenes, feeds the input and reads the printed lines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public static class Host
    {
        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public double due;
            public int frame;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<(Object target, double due)> doomed = new List<(Object, double)>();
        static readonly List<Routine> routines = new List<Routine>();
        static List<Component> waking;
        static Action<int> buildScene;
        static GameObject pressed;
        static int frame;
        internal static int pendingScene = -1;

        /// <summary>Where the lines for what a console can't show go.</summary>
        public static TextWriter Out = Console.Out;
        /// <summary>Set once the game has quit.</summary>
        public static bool Quit;

        internal static double Now => frame / 60.0;

        /// <summary>Whether simulated time has come to due, allowing for rounding in the sum of frames.</summary>
        static bool Reached(double due) => Now >= due - 1e-6;

        /// <summary>Every object of the scene and of the kept ones, active or not.</summary>
        public static IReadOnlyList<GameObject> Objects => objects;

        /// <summary>Starts the game afresh at scene 0; build makes a scene's objects by its index.</summary>
        public static void Start(Action<int> build, TextWriter output)
        {
            foreach (GameObject o in objects.ToArray()) Kill(o);
            doomed.Clear();
            routines.Clear();
            pendingScene = -1;
            pressed = null;
            frame = 0;
            Quit = false;
            Cursor.visible = true;
            Input.Set(Vector3.zero, false, false);
            buildScene = build;
            Out = output;
            Load(0);
        }

        /// <summary>Keeps an object out of the scene, to be copied by Instantiate.</summary>
        public static void Prefab(GameObject prefab) => objects.Remove(prefab);

        /// <summary>Runs one frame with the pointer at mouse (screen pixels).</summary>
        public static void Frame(Vector3 mouse, bool button, bool escape)
        {
            frame++;
            Input.Set(mouse, button, escape);
            MouseMessages();
            foreach (GameObject o in objects.ToArray())
            {
                if (!o.activeInHierarchy) continue;
                o.GetComponent<Rigidbody>()?.Step();
                ParticleSystem particles = o.GetComponent<ParticleSystem>();
                if (particles != null && particles.isPlaying) particles.Collide();
            }
            foreach (MonoBehaviour b in LiveBehaviours())
                if (!b.started) { b.started = true; b.Call("Start", null); }
            foreach (MonoBehaviour b in LiveBehaviours()) if (b.started) b.Call("Update", null);
            foreach (Routine r in routines.ToArray())
            {
                if (r.owner.destroyed) routines.Remove(r);
                else if (r.frame != frame && Reached(r.due) && !Advance(r)) routines.Remove(r);
            }
            foreach (MonoBehaviour b in LiveBehaviours()) b.Call("LateUpdate", null);
            EndOfFrame();
        }

        internal static void Print(string line) => Out.WriteLine(line);

        internal static void Awake(Component component)
        {
            if (waking != null) waking.Add(component);
            else if (component is MonoBehaviour b) b.Call("Awake", null);
        }

        internal static void DestroyLater(Object target, float t) => doomed.Add((target, Now + t));

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            var routine = new Routine { owner = owner, body = body };
            if (Advance(routine)) routines.Add(routine);
        }

        /// <summary>Runs a coroutine to its next yield; false once it has ended.</summary>
        static bool Advance(Routine r)
        {
            if (!r.body.MoveNext()) return false;
            r.frame = frame;
            r.due = r.body.Current is WaitForSeconds wait ? Now + wait.seconds : Now;
            return true;
        }

        static List<MonoBehaviour> LiveBehaviours()
        {
            var live = new List<MonoBehaviour>();
            foreach (GameObject o in objects.ToArray())
                foreach (Component c in o.components)
                    if (c is MonoBehaviour b && b.Live) live.Add(b);
            return live;
        }

        /// <summary>
        /// The object under the pointer at a press gets OnMouseDown (and OnPointerDown where it
        /// handles it), then OnMouseDrag each frame while held, then OnMouseUp.
        /// </summary>
        static void MouseMessages()
        {
            if (Input.GetMouseButtonDown(0))
            {
                pressed = Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out RaycastHit hit, 100f)
                    ? hit.transform.gameObject : null;
                if (pressed == null) return;
                pressed.SendMessage("OnMouseDown");
                foreach (Component c in pressed.components.ToArray())
                    if (c is IPointerDownHandler handler && ((MonoBehaviour)c).Live) handler.OnPointerDown(new PointerEventData());
            }
            else if (pressed && Input.GetMouseButton(0)) pressed.SendMessage("OnMouseDrag");
            else if (pressed && Input.GetMouseButtonUp(0)) pressed.SendMessage("OnMouseUp");
        }

        static void EndOfFrame()
        {
            foreach (var d in doomed.ToArray())
                if (Reached(d.due)) { doomed.Remove(d); Kill(d.target); }
            if (pendingScene < 0) return;
            int scene = pendingScene;
            pendingScene = -1;
            foreach (GameObject o in objects.ToArray())
                if (!Root(o).kept) Kill(o);
            Load(scene);
        }

        /// <summary>Builds a scene; as in the engine, Awake runs once every object of it exists.</summary>
        static void Load(int scene)
        {
            Print("scene " + scene);
            waking = new List<Component>();
            buildScene(scene);
            List<Component> built = waking;
            waking = null;
            built.ForEach(Awake);
        }

        static void Kill(Object target)
        {
            if (target.destroyed) return;
            target.destroyed = true;
            if (target is Component c)
            {
                c.gameObject.components.Remove(c);
                return;
            }
            var o = (GameObject)target;
            while (o.transform.childCount > 0) Kill(o.transform.GetChild(0).gameObject);
            o.transform.SetParent(null);
            o.components.ForEach(component => component.destroyed = true);
            objects.Remove(o);
        }

        static GameObject Root(GameObject o) => o.transform.parent is null ? o : Root(o.transform.parent.gameObject);
    }
}
