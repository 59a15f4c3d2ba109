// Stand-in for the Unity engine, which no registry serves: only the types and members that the game's
// scripts and the player use. Art is blank and only named; PlayerPrefs are kept in memory.
// Engine.cs beside it runs the frames.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class MonoBehaviour
    {
        public GameObject gameObject;
        internal bool started;

        public void StartCoroutine(IEnumerator routine)
        {
            Engine.StartCoroutine(this, routine);
        }
    }

    public class GameObject
    {
        public string name;
        public string tag;
        public bool activeSelf = true;
        internal List<MonoBehaviour> components = new List<MonoBehaviour>();

        public GameObject(string name)
        {
            this.name = name;
        }

        /// <summary>
        /// Only the flag changes in this stub, while Unity also sends OnEnable or OnDisable to the
        /// object's scripts when it turns on or off.
        /// </summary>
        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public T AddComponent<T>() where T : MonoBehaviour, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }
    }

    public class Collider
    {
        public GameObject gameObject;
    }

    public class Collision
    {
        public GameObject gameObject;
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

    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }

        public Vector2 center
        {
            get { return new Vector2(x + width / 2, y + height / 2); }
        }

        internal bool Contains(Vector2 point)
        {
            return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
        }
    }

    /// <summary>
    /// These are fixed at 1600 by 900 in this stub, unlike Unity, where they report the size of the
    /// current screen or window.
    /// </summary>
    public static class Screen
    {
        public static int width = 1600;
        public static int height = 900;
    }

    public class Texture
    {
        public string name;

        public Texture(string name)
        {
            this.name = name;
        }
    }

    public class GUIStyle
    {
        public string name;

        public GUIStyle(string name)
        {
            this.name = name;
        }
    }

    public class GUISkin
    {
        public GUIStyle[] customStyles;
        public GUIStyle label;
        public GUIStyle textField;
    }

    // Records what each OnGUI pass draws; a button is named by its texture, else by its style.
    public static class GUI
    {
        internal static Vector2? click;
        public static List<(string what, Rect position)> drawn = new List<(string what, Rect position)>();

        public static bool Button(Rect position, string text, GUIStyle style)
        {
            return Press(position, style.name);
        }

        public static bool Button(Rect position, Texture image, GUIStyle style)
        {
            return Press(position, image.name);
        }

        public static void Label(Rect position, string text, GUIStyle style)
        {
            drawn.Add(("label " + text, position));
        }

        public static void DrawTexture(Rect position, Texture image)
        {
            drawn.Add(("texture " + image.name, position));
        }

        // The frame's click goes to the first button drawn under it.
        static bool Press(Rect position, string name)
        {
            drawn.Add(("button " + name, position));
            if (click == null || !position.Contains(click.Value))
                return false;
            click = null;
            return true;
        }
    }

    public static class PlayerPrefs
    {
        public static SortedDictionary<string, int> values = new SortedDictionary<string, int>();

        public static int GetInt(string key)
        {
            int value;
            values.TryGetValue(key, out value);
            return value;
        }

        public static void SetInt(string key, int value)
        {
            values[key] = value;
        }

        /// <summary>
        /// This stub writes nothing here because prefs live only in memory, while Unity writes them
        /// to persistent storage.
        /// </summary>
        public static void Save()
        {
        }
    }

    public static class Application
    {
        public static int loadedLevel;
        internal static int levelToLoad = -1;

        public static void LoadLevel(int index)
        {
            levelToLoad = index;
        }
    }

    public static class Time
    {
        public static float deltaTime;
        public static float timeScale = 1;
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public class WaitForSeconds
    {
        public float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }
}

// The scripts' `using UnityEngine.UI;` needs the namespace; none of its types is used.
namespace UnityEngine.UI
{
}
