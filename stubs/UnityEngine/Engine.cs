// Stand-in for the Unity engine (not Unity itself): the frame loop that the host drives, time and input.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    // The host's side of the engine: it makes prefabs, sets input and plays frames.
    public static class Engine
    {
        class Repeating
        {
            public MonoBehaviour behaviour;
            public string methodName;
            public float next, period;
        }

        static readonly List<Repeating> repeating = new List<Repeating>();

        internal static void Repeat(MonoBehaviour behaviour, string methodName, float time, float period) =>
            repeating.Add(new Repeating { behaviour = behaviour, methodName = methodName, next = Time.time + time, period = period });

        // A prefab is an asset: it is not in the scene, and it wakes only in its copies.
        public static GameObject Prefab(string name) => new GameObject(name, false);

        // Empties the scene and sets the clock back, as loading a new scene would.
        public static void Reset()
        {
            GameObject.scene.Clear();
            repeating.Clear();
            Time.time = 0;
            Time.timeScale = 1;
            Input.mousePosition = default;
            Input.Clear();
        }

        public static void Frame(float seconds)
        {
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;
            foreach (var behaviour in Behaviours().Where(b => !b.started))
            {
                behaviour.started = true;
                behaviour.Send("Start");
            }
            if (Time.timeScale > 0)
            {
                Call("FixedUpdate");
                foreach (var body in GameObject.scene.Where(g => g.activeSelf).SelectMany(g => g.components.OfType<Rigidbody2D>()))
                    body.transform.position += (Vector3)body.velocity * Time.deltaTime;
            }
            foreach (var call in repeating.ToList())
                for (; call.next <= Time.time; call.next += call.period) call.behaviour.Send(call.methodName);
            Call("Update");
            Call("LateUpdate");
            GameObject.scene.RemoveAll(g => g.destroyAt <= Time.time);
            foreach (var gameObject in GameObject.scene) gameObject.components.RemoveAll(c => c.destroyAt <= Time.time);
            repeating.RemoveAll(r => !GameObject.scene.Contains(r.behaviour.gameObject));
            Input.Clear();
        }

        static List<MonoBehaviour> Behaviours() =>
            GameObject.scene.Where(g => g.activeSelf).SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(b => b.enabled).ToList();

        static void Call(string methodName)
        {
            foreach (var behaviour in Behaviours().Where(b => b.started)) behaviour.Send(methodName);
        }
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float timeScale = 1;
    }

    public enum KeyCode { P, Escape }

    public static class Input
    {
        static readonly HashSet<object> pressed = new HashSet<object>(), released = new HashSet<object>();

        // Set by the host: the mouse in screen pixels.
        public static Vector3 mousePosition;

        // A KeyCode or a button name, pressed or released in the next frame.
        public static void Press(object keyOrButton) => pressed.Add(keyOrButton);
        public static void Release(object keyOrButton) => released.Add(keyOrButton);

        internal static void Clear()
        {
            pressed.Clear();
            released.Clear();
        }

        public static bool GetKeyDown(KeyCode key) => pressed.Contains(key);
        public static bool GetButtonDown(string buttonName) => pressed.Contains(buttonName);
        public static bool GetButtonUp(string buttonName) => released.Contains(buttonName);
    }
}
