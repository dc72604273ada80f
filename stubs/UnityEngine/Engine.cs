// Stand-in for the Unity engine's objects, components and math that the game's scripts call.
// Unity is a whole engine that these machines lack; this is only enough for the scripts to run.
// The game is 2D: transforms turn about z only.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
    public class Object
    {
        public string name;
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public bool active = true;
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();

        // Like Unity, a new object joins the loaded scene.
        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            PlayerLoop.objects.Add(this);
        }

        // Active itself and in every parent: only such an object updates and touches anything.
        internal bool live
        {
            get { return active && (transform.parent == null || transform.parent.gameObject.live); }
        }

        public T GetComponent<T>() where T : Component
        {
            foreach (Component c in components)
            {
                if (c is T)
                {
                    return (T)c;
                }
            }
            return null;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            c.gameObject = this;
            components.Add(c);
            return c;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public AudioSource audio
        {
            get { return GetComponent<AudioSource>(); }
        }

        // The old alias of gameObject.active.
        public bool active
        {
            get { return gameObject.active; }
            set { gameObject.active = value; }
        }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public void StartCoroutine(IEnumerator routine)
        {
            // The routine is not tied to this behaviour. Unlike Unity, where deactivating the
            // object stops its coroutines, here it runs on until the next scene load, and no
            // Coroutine is returned.
            PlayerLoop.StartCoroutine(routine);
        }
    }

    public class Transform : Component
    {
        Vector3 local;
        float angle;
        Transform up;
        readonly List<Transform> children = new List<Transform>();
        public Vector3 localScale = new Vector3(1, 1, 1);

        // Setting the parent keeps the world position and turn, as Unity does.
        public Transform parent
        {
            get { return up; }
            set
            {
                Vector3 p = position;
                float a = turn;
                if (up != null)
                {
                    up.children.Remove(this);
                }
                up = value;
                if (up != null)
                {
                    up.children.Add(this);
                }
                angle = a - (up == null ? 0 : up.turn);
                position = p;
            }
        }

        public int childCount
        {
            get { return children.Count; }
        }

        public Vector3 position
        {
            get { return up == null ? local : up.ToWorld(local); }
            set { local = up == null ? value : up.ToLocal(value); }
        }

        public Quaternion rotation
        {
            get { return Quaternion.Euler(0, 0, (turn % 360 + 360) % 360); }
            set { angle = value.eulerAngles.z - (up == null ? 0 : up.turn); }
        }

        // The world turn about z, in degrees.
        float turn
        {
            get { return angle + (up == null ? 0 : up.turn); }
        }

        // The world scale, for collider sizes.
        internal float size
        {
            get { return Math.Max(Math.Abs(localScale.x), Math.Abs(localScale.y)) * (up == null ? 1 : up.size); }
        }

        // Moves along the object's own axes.
        public void Translate(float x, float y, float z)
        {
            position += Turned(new Vector3(x, y, z), turn);
        }

        public void Rotate(float x, float y, float z)
        {
            // Only z is used, added to the local turn. x and y are ignored, where Unity would also
            // turn about those axes.
            angle += z;
        }

        Vector3 ToWorld(Vector3 p)
        {
            Vector3 q = local + Turned(new Vector3(p.x * localScale.x, p.y * localScale.y, p.z * localScale.z), angle);
            return up == null ? q : up.ToWorld(q);
        }

        Vector3 ToLocal(Vector3 p)
        {
            Vector3 w = up == null ? p : up.ToLocal(p);
            Vector3 q = Turned(new Vector3(w.x - local.x, w.y - local.y, w.z - local.z), -angle);
            return new Vector3(q.x / localScale.x, q.y / localScale.y, q.z / localScale.z);
        }

        static Vector3 Turned(Vector3 v, float degrees)
        {
            double r = degrees * Math.PI / 180;
            return new Vector3((float)(v.x * Math.Cos(r) - v.y * Math.Sin(r)), (float)(v.x * Math.Sin(r) + v.y * Math.Cos(r)), v.z);
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public static float Distance(Vector3 a, Vector3 b)
        {
            return (float)Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z));
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
        }
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

    public struct Quaternion
    {
        /// <summary>
        /// Holds the Euler angles themselves, unlike Unity's Quaternion, which stores x, y, z and w
        /// and derives eulerAngles.
        /// </summary>
        public Vector3 eulerAngles;

        public static Quaternion Euler(float x, float y, float z)
        {
            return new Quaternion { eulerAngles = new Vector3(x, y, z) };
        }
    }

    public struct Color
    {
        /// <summary>
        /// No alpha channel, unlike Unity's Color.
        /// </summary>
        public float r, g, b;

        public Color(float r, float g, float b)
        {
            this.r = r;
            this.g = g;
            this.b = b;
        }

        public static Color blue
        {
            get { return new Color(0, 0, 1); }
        }

        public static Color magenta
        {
            get { return new Color(1, 0, 1); }
        }

        public static Color green
        {
            get { return new Color(0, 1, 0); }
        }
    }

    public class Camera : Behaviour
    {
        public Color backgroundColor;
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public void PlayOneShot(AudioClip clip)
        {
            // Prints the clip's name instead of playing it.
            Console.WriteLine("sound " + clip.name);
        }
    }

    // A screen area that takes touches; the scene gives it its corners, in pixels.
    public class GUITexture : Behaviour
    {
        public Vector2 areaMin, areaMax;

        public bool HitTest(Vector2 point)
        {
            // Tests against corners given by the scene rather than the texture's rectangle on
            // screen, as Unity does.
            return gameObject.live && point.x >= areaMin.x && point.x <= areaMax.x && point.y >= areaMin.y && point.y <= areaMax.y;
        }
    }

    public class LineRenderer : Component
    {
        /// <summary>
        /// Always exactly two points, unlike Unity, where the count can be set.
        /// </summary>
        public readonly Vector3[] positions = new Vector3[2];
        public float startWidth, endWidth;

        public void SetPosition(int index, Vector3 position)
        {
            positions[index] = position;
        }

        public void SetWidth(float start, float end)
        {
            startWidth = start;
            endWidth = end;
        }
    }

    public class Collider2D : Behaviour
    {
    }

    // Its centre is the object's position; the radius grows with the object's scale.
    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;
    }

    // A 3D collider: the 2D scenes here hold none.
    public class Collider : Component
    {
    }

    public struct RaycastHit
    {
        public Collider collider;
    }

    public static class Physics
    {
        // 3D physics: there are no 3D colliders, so a line never hits one.
        public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hit)
        {
            hit = new RaycastHit();
            return false;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        // Draws in the editor's Scene view only: nothing shows here.
        public static void DrawLine(Vector3 start, Vector3 end, Color color)
        {
        }
    }
}
