// A plain stand-in for the Unity engine, which can't be had here: only the members that src/, the
// start and the tests call. Its screen is standard output: each GUI control writes one line and
// ignores its position and style. The host hands in each frame's input through GUI.typedText and
// GUI.pressedCaption, and runs frames with GameObject.SendMessage.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class SerializeField : Attribute
    {
    }

    public struct Vector2
    {
        public static Vector2 zero = new Vector2();
    }

    public struct Rect
    {
        public Rect(float x, float y, float width, float height)
        {
        }
    }

    public struct Color
    {
        public Color(float r, float g, float b)
        {
            this.r = r;
            this.g = g;
            this.b = b;
        }

        public float r, g, b;
    }

    public class Object
    {
        // No scenes load here, so there is nothing to keep alive.
        public static void DontDestroyOnLoad(Object target)
        {
        }
    }

    public class GameObject : Object
    {
        public GameObject()
        {
            transform = new Transform();
            transform.gameObject = this;
            m_components.Add(transform);
        }

        public Transform transform { get; private set; }
        public int layer;

        // Runs the new component's Awake at once, as the engine does.
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            m_components.Add(component);
            Call(component, "Awake");
            return component;
        }

        // Calls the method, private ones included, on each component the object has now.
        public void SendMessage(string methodName)
        {
            foreach (Component component in m_components.ToArray())
                Call(component, methodName);
        }

        // This object's components, then its descendants'; there are no inactive objects here.
        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            List<T> found = m_components.OfType<T>().ToList();
            foreach (Transform child in transform.m_children)
                found.AddRange(child.gameObject.GetComponentsInChildren<T>(includeInactive));
            return found.ToArray();
        }

        static void Call(Component component, string methodName)
        {
            MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method != null)
                method.Invoke(component, BindingFlags.DoNotWrapExceptions, null, null, null);
        }

        List<Component> m_components = new List<Component>();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
    }

    public class Transform : Component
    {
        public void SetParent(Transform parent)
        {
            parent.m_children.Add(this);
        }

        internal List<Transform> m_children = new List<Transform>();
    }

    public class MonoBehaviour : Component
    {
    }

    public class Screen
    {
        public static int width = 720;
        public static int height = 1280;
    }

    public class SystemInfo
    {
        // This machine's memory in MB, from the first line of /proc/meminfo ("MemTotal: N kB").
        public static int systemMemorySize
        {
            get { return (int)(long.Parse(File.ReadLines("/proc/meminfo").First().Split(' ', StringSplitOptions.RemoveEmptyEntries)[1]) / 1024); }
        }
    }

    public class Time
    {
        static System.Diagnostics.Stopwatch s_clock = System.Diagnostics.Stopwatch.StartNew();

        public static float realtimeSinceStartup { get { return (float)s_clock.Elapsed.TotalSeconds; } }

        // The last frame's length, set by whoever runs the frames.
        public static float deltaTime;
    }

    public class Debug
    {
        public static bool isDebugBuild = true;

        public static void Log(object message)
        {
            Console.Error.WriteLine(message);
        }

        public static void LogException(Exception exception)
        {
            Console.Error.WriteLine(exception);
        }
    }

    public class GUIStyle
    {
        public static GUIStyle none = new GUIStyle();
        public bool richText;
        public int fontSize;
    }

    public class GUISkin
    {
        public GUIStyle label = new GUIStyle();
    }

    public class GUI
    {
        public static string typedText;
        public static string pressedCaption;
        public static GUISkin skin = new GUISkin();
        public static Color color;

        public static void Label(Rect position, string text, GUIStyle style)
        {
            Console.WriteLine(text);
        }

        public static string TextField(Rect position, string text)
        {
            text = typedText ?? text;
            Console.WriteLine(text);
            return text;
        }

        public static bool Button(Rect position, string text)
        {
            Console.WriteLine(text);
            return text == pressedCaption;
        }
    }

    public class GUILayout
    {
        public static void Label(string text, GUIStyle style = null)
        {
            Console.WriteLine(text);
        }

        public static bool Toggle(bool value, string text)
        {
            return GUI.Button(new Rect(), text) ? !value : value;
        }

        public static Vector2 BeginScrollView(Vector2 scrollPosition, GUIStyle style)
        {
            return scrollPosition;
        }

        public static void EndScrollView()
        {
        }
    }
}
