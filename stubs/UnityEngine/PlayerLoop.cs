// Stand-in for the Unity player: the scene list, the frame loop that calls the scripts, coroutines,
// input, game time and PlayerPrefs. The host (example/) builds each scene's objects and sets the
// input before each frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
    public static class PlayerLoop
    {
        // The scene names in build order, and the host's builder of a scene's objects.
        public static string[] scenes = new string[0];
        public static Action<string> build;
        public static bool quit;
        public static readonly List<GameObject> objects = new List<GameObject>();
        internal static string next;
        static double time;
        static readonly List<Routine> routines = new List<Routine>();
        static HashSet<(CircleCollider2D, CircleCollider2D)> touching = new HashSet<(CircleCollider2D, CircleCollider2D)>();

        class Routine
        {
            public IEnumerator steps;
            public double at;
        }

        // One frame, in Unity's order; a scene load asked for during it comes last.
        public static void Frame()
        {
            time += Time.deltaTime;
            foreach (MonoBehaviour b in Scripts())
            {
                if (!b.started && b.enabled && b.gameObject.live)
                {
                    b.started = true;
                    Call(b, "Start");
                }
            }
            Triggers();
            Send("Update");
            foreach (Routine r in routines.ToArray())
            {
                if (time >= r.at - 1e-4)
                {
                    Step(r);
                }
            }
            Send("LateUpdate");
            Send("OnGUI");
            Input.EndFrame();
            if (next != null)
            {
                Load();
            }
        }

        static void Load()
        {
            string name = next;
            next = null;
            objects.Clear();
            routines.Clear();
            touching.Clear();
            Application.loadedLevelName = name;
            Application.loadedLevel = Array.IndexOf(scenes, name);
            Console.WriteLine("scene " + name + " loaded");
            build(name);
        }

        static List<MonoBehaviour> Scripts()
        {
            List<MonoBehaviour> scripts = new List<MonoBehaviour>();
            foreach (GameObject o in objects)
            {
                foreach (Component c in o.components)
                {
                    if (c is MonoBehaviour)
                    {
                        scripts.Add((MonoBehaviour)c);
                    }
                }
            }
            return scripts;
        }

        static void Send(string method)
        {
            foreach (MonoBehaviour b in Scripts())
            {
                if (b.started)
                {
                    Call(b, method);
                }
            }
        }

        // Scripts keep their messages private, so they are found by name, as Unity does.
        static void Call(MonoBehaviour b, string method, params object[] args)
        {
            MethodInfo m = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            // A disabled script gets no message here, trigger messages included, whereas Unity
            // still sends trigger messages to disabled scripts.
            if (m != null && b.enabled && b.gameObject.live)
            {
                m.Invoke(b, args);
            }
        }

        // Every pair of enabled circle colliders on active objects that overlap: Enter on the first
        // frame, Stay on every frame, to the scripts of both objects.
        static void Triggers()
        {
            // Any two overlapping circles get trigger messages, with no Rigidbody2D or isTrigger
            // needed as in Unity, and OnTriggerExit2D is never sent.
            List<CircleCollider2D> colliders = new List<CircleCollider2D>();
            foreach (GameObject o in objects)
            {
                CircleCollider2D c = o.GetComponent<CircleCollider2D>();
                if (c != null && c.enabled && o.live)
                {
                    colliders.Add(c);
                }
            }
            List<(CircleCollider2D, CircleCollider2D)> now = new List<(CircleCollider2D, CircleCollider2D)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    CircleCollider2D a = colliders[i], b = colliders[j];
                    if (Vector3.Distance(a.transform.position, b.transform.position) < a.radius * a.transform.size + b.radius * b.transform.size)
                    {
                        now.Add((a, b));
                    }
                }
            }
            foreach ((CircleCollider2D a, CircleCollider2D b) in now)
            {
                if (!touching.Contains((a, b)))
                {
                    Message(a, b, "OnTriggerEnter2D");
                    Message(b, a, "OnTriggerEnter2D");
                }
                Message(a, b, "OnTriggerStay2D");
                Message(b, a, "OnTriggerStay2D");
            }
            touching = new HashSet<(CircleCollider2D, CircleCollider2D)>(now);
        }

        static void Message(Collider2D to, Collider2D other, string method)
        {
            foreach (Component c in to.gameObject.components.ToArray())
            {
                if (c is MonoBehaviour)
                {
                    Call((MonoBehaviour)c, method, other);
                }
            }
        }

        // Runs to the first yield at once, as Unity does.
        internal static void StartCoroutine(IEnumerator steps)
        {
            Step(new Routine { steps = steps });
        }

        static void Step(Routine r)
        {
            routines.Remove(r);
            if (r.steps.MoveNext())
            {
                WaitForSeconds wait = r.steps.Current as WaitForSeconds;
                // Anything but WaitForSeconds, null included, resumes on the next frame, where
                // Unity gives other yield instructions their own timing.
                r.at = time + (wait == null ? Time.deltaTime : wait.seconds);
                routines.Add(r);
            }
        }
    }

    public static class Application
    {
        public static string loadedLevelName { get; internal set; }
        public static int loadedLevel { get; internal set; }

        public static void LoadLevel(string name)
        {
            if (Array.IndexOf(PlayerLoop.scenes, name) < 0)
            {
                Console.WriteLine("error: scene '" + name + "' is not in the build list");
            }
            else
            {
                PlayerLoop.next = name;
            }
        }

        public static void LoadLevel(int index)
        {
            LoadLevel(PlayerLoop.scenes[index]);
        }

        public static void Quit()
        {
            Console.WriteLine("quit");
            // Sets the flag that the host's loop and Frames check, rather than ending the process.
            PlayerLoop.quit = true;
        }

        public static void OpenURL(string url)
        {
            // Prints the address instead of opening it.
            Console.WriteLine("open " + url);
        }
    }

    public enum KeyCode
    {
        S,
        UpArrow,
        Escape
    }

    public enum TouchPhase
    {
        Began
    }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
    }

    // The host sets the keys held, the mouse and the touches before each frame; a touch counts as
    // mouse button 0, as in Unity by default.
    public static class Input
    {
        public static Touch[] touches = new Touch[0];
        public static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        public static bool mouse;
        static readonly HashSet<KeyCode> before = new HashSet<KeyCode>();
        static bool mouseBefore;

        static bool mouseNow
        {
            get { return mouse || touches.Length > 0; }
        }

        public static bool GetKey(KeyCode key)
        {
            return keys.Contains(key);
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return keys.Contains(key) && !before.Contains(key);
        }

        public static bool GetKeyUp(KeyCode key)
        {
            return !keys.Contains(key) && before.Contains(key);
        }

        public static bool GetMouseButtonDown(int button)
        {
            // Only button 0 ever reads as pressed here.
            return button == 0 && mouseNow && !mouseBefore;
        }

        public static bool GetMouseButtonUp(int button)
        {
            return button == 0 && !mouseNow && mouseBefore;
        }

        internal static void EndFrame()
        {
            before.Clear();
            before.UnionWith(keys);
            mouseBefore = mouseNow;
        }
    }

    // A fixed frame time, so that every run repeats exactly.
    public static class Time
    {
        public static readonly float deltaTime = 1f / 60;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    // Kept in a plain text file, a key=value line each, whose path the host sets.
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, string> values = new Dictionary<string, string>();
        static string file;

        public static string path
        {
            get { return file; }
            set
            {
                file = value;
                values.Clear();
                if (File.Exists(file))
                {
                    foreach (string line in File.ReadAllLines(file))
                    {
                        int i = line.IndexOf('=');
                        values[line.Substring(0, i)] = line.Substring(i + 1);
                    }
                }
            }
        }

        public static int GetInt(string key)
        {
            int value;
            return int.TryParse(GetString(key), out value) ? value : 0;
        }

        public static void SetInt(string key, int value)
        {
            SetString(key, value.ToString());
        }

        public static string GetString(string key)
        {
            string value;
            return values.TryGetValue(key, out value) ? value : "";
        }

        public static void SetString(string key, string value)
        {
            values[key] = value;
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, string> pair in values)
            {
                lines.Add(pair.Key + "=" + pair.Value);
            }
            // Rewrites the whole file on every set, where Unity keeps changes in memory until
            // PlayerPrefs.Save or quitting.
            File.WriteAllLines(file, lines);
        }
    }
}
