// Stand-in for the Unity engine: only the members the scripts in src/ call. There is no screen or speaker here,
// so what a player would see or hear is printed as one line. The engine's clock is simulated: Engine.Advance
// lets time pass, resuming coroutines and carrying out Destroy calls as they fall due.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>The player loop: each script's Start once, then coroutines and Destroy calls in time order.</summary>
    public static class Engine
    {
        static double now;
        static readonly List<(double at, Action action)> due = new List<(double at, Action action)>();
        internal static readonly List<MonoBehaviour> toStart = new List<MonoBehaviour>();

        internal static void Schedule(double delay, Action action)
        {
            double at = now + delay;
            due.Insert(due.FindLastIndex(d => d.at <= at) + 1, (at, action));
        }

        public static void Advance(float seconds)
        {
            foreach (MonoBehaviour behaviour in toStart.ToArray())
            {
                toStart.Remove(behaviour);
                // Unity calls Start only for scripts on active GameObjects, waiting until they are
                // activated; this stub calls it on the first Advance for every MonoBehaviour
                // added, active or not, so scripts on the hidden Juego object start too.
                behaviour.GetType().GetMethod("Start", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(behaviour, null);
            }
            double end = now + seconds;
            while (due.Count > 0 && due[0].at <= end)
            {
                var next = due[0];
                due.RemoveAt(0);
                now = next.at;
                next.action();
            }
            now = end;
        }
    }

    public class Object
    {
        public string name;

        /// <summary>
        /// Unity's Destroy removes any Object, GameObjects included, once the delay ends; here only
        /// a Component is removed from its GameObject's list, and any other Object is left as it
        /// is.
        /// </summary>
        public static void Destroy(Object obj, float t) =>
            Engine.Schedule(t, () => (obj as Component)?.gameObject.components.Remove((Component)obj));
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name) { this.name = name; }

        public bool activeSelf { get; private set; } = true;
        public GameObject gameObject => this;

        public void SetActive(bool value)
        {
            // Deactivating a GameObject in Unity stops its coroutines; here they keep running.
            activeSelf = value;
            Console.WriteLine(name + (value ? " shown" : " hidden"));
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this, name = name };
            components.Add(component);
            if (component is MonoBehaviour behaviour) Engine.toStart.Add(behaviour);
            return component;
        }

        public T[] GetComponents<T>() => components.OfType<T>().ToArray();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
    }

    public class MonoBehaviour : Component
    {
        readonly List<IEnumerator> running = new List<IEnumerator>();

        public void StartCoroutine(string methodName) =>
            StartCoroutine((IEnumerator)GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(this, null));

        public void StartCoroutine(IEnumerator routine)
        {
            running.Add(routine);
            Resume(routine);
        }

        void Resume(IEnumerator routine)
        {
            if (!running.Contains(routine)) return;
            if (routine.MoveNext())
                Engine.Schedule((routine.Current as WaitForSeconds)?.seconds ?? 0, () => Resume(routine));
            else
                running.Remove(routine);
        }

        public void StopCoroutine(IEnumerator routine) => running.Remove(routine);

        public void StopAllCoroutines() => running.Clear();
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class Animator : Component
    {
        readonly Dictionary<string, bool> flags = new Dictionary<string, bool>();

        public void SetBool(string flag, bool value)
        {
            flags[flag] = value;
            Console.WriteLine(name + " animator: " + flag + " = " + value);
        }

        public bool GetBool(string flag) => flags.TryGetValue(flag, out bool value) && value;
    }

    public static class Application
    {
        public static event Action quitting;

        public static void Quit()
        {
            Console.WriteLine("Application quits");
            quitting?.Invoke();
        }

        public static void OpenURL(string url) => Console.WriteLine("Browser opens " + url);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        /// <summary>max is excluded.</summary>
        public static int Range(int min, int max) => random.Next(min, max);

        /// <summary>Both ends are included.</summary>
        public static float Range(float min, float max) => min + (max - min) * random.Next(0x1000001) / 0x1000000f;
    }

    public class AudioClip : Object
    {
        public float length;
    }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public Audio.AudioMixerGroup outputAudioMixerGroup;
        public float pitch = 1;
        public float volume = 1;

        public void Play() => Console.WriteLine(name + " plays " + clip.name + " at volume " + volume + ", pitch " + pitch);
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixerGroup : Object { }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        string shown;

        public string text
        {
            get => shown;
            set { shown = value; Console.WriteLine(name + " text: " + value); }
        }
    }

    public class Slider : Component
    {
        public float value;
    }
}
