// Stand-in for the Unity engine, UnityEngine.UI and TMPro: only the members that the game and the
// example call. Unity does not run here; a host (example/) builds the scene and calls Start and Update.
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class MonoBehaviour : Component
    {
        /// <summary>
        /// Runs the whole coroutine at once, looping MoveNext to the end and ignoring what each
        /// yield returns. Unity resumes a coroutine across frames.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            while (routine.MoveNext())
            {
            }
        }
    }

    public class GameObject : Object
    {
        List<Component> components = new List<Component>();

        public bool active = true;

        public GameObject(string strname)
        {
            name = strname;
        }

        public void SetActive(bool val)
        {
            active = val;
        }

        public T GetComponent<T>()
        {
            for (int i = 0; i < components.Count; i++)
            {
                if (components[i] is T found)
                {
                    return found;
                }
            }
            return default(T);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T comp = new T();
            comp.gameObject = this;
            components.Add(comp);
            return comp;
        }

        /// <summary>
        /// Calls the named method on each component that has it and does nothing if none does.
        /// Unity's default for SendMessage logs an error when no receiver is found.
        /// </summary>
        public void SendMessage(string methodname)
        {
            for (int i = 0; i < components.Count; i++)
            {
                MethodInfo method = components[i].GetType().GetMethod(methodname, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (method != null)
                {
                    method.Invoke(components[i], null);
                }
            }
        }
    }

    public static class Time
    {
        // set by the host each frame
        public static float time;
    }

    public static class Random
    {
        static System.Random rnd = new System.Random();

        public static int Range(int min, int max)
        {
            return rnd.Next(min, max);
        }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values live only in memory for this process, unlike Unity, which keeps PlayerPrefs
        /// between runs.
        /// </summary>
        static Dictionary<string, object> values = new Dictionary<string, object>();

        public static void SetString(string key, string val)
        {
            values[key] = val;
        }

        public static void SetInt(string key, int val)
        {
            values[key] = val;
        }

        public static int GetInt(string key)
        {
            return values.TryGetValue(key, out object val) && val is int ival ? ival : 0;
        }

        public static bool HasKey(string key)
        {
            return values.ContainsKey(key);
        }

        public static void DeleteKey(string key)
        {
            values.Remove(key);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            System.Console.Error.WriteLine(message);
        }
    }

    public struct Vector2
    {
        public float x;
        public float y;
        public static Vector2 zero = new Vector2();

        public Vector2(float vx, float vy)
        {
            x = vx;
            y = vy;
        }
    }

    public struct Rect
    {
        /// <summary>
        /// Ignores its arguments, and Sprite.Create ignores rect and pivot, whereas Unity keeps
        /// them on the sprite.
        /// </summary>
        public Rect(float x, float y, float width, float height)
        {
        }
    }

    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;

        public Color(float cr, float cg, float cb, float ca)
        {
            r = cr;
            g = cg;
            b = cb;
            a = ca;
        }
    }

    public class RectTransform : Component
    {
        public Vector2 anchoredPosition;
    }

    public class Texture2D : Object
    {
        public int width;
        public int height;
        byte[] png = new byte[0];

        public Texture2D(int w, int h)
        {
            width = w;
            height = h;
        }

        // reads the size from the PNG header (IHDR), as the picture is never drawn here
        public bool LoadImage(byte[] data)
        {
            if (data.Length < 24)
            {
                return false;
            }
            png = data;
            width = (data[16] << 24) | (data[17] << 16) | (data[18] << 8) | data[19];
            height = (data[20] << 24) | (data[21] << 16) | (data[22] << 8) | data[23];
            return true;
        }

        public byte[] EncodeToPNG()
        {
            return png;
        }
    }

    public class Sprite : Object
    {
        public Texture2D texture;

        public static Sprite Create(Texture2D tex, Rect rect, Vector2 pivot)
        {
            return new Sprite { texture = tex };
        }
    }

    public static class Application
    {
        public static string dataPath = Path.Combine(System.AppContext.BaseDirectory, "Assets");
    }

    public static class Resources
    {
        // Assets/Resources/<path>.png beside the program, null where there is none
        public static T Load<T>(string path) where T : Object
        {
            string file = Path.Combine(Application.dataPath, "Resources", path + ".png");
            Texture2D tex = new Texture2D(1, 1);
            if (!File.Exists(file) || !tex.LoadImage(File.ReadAllBytes(file)))
            {
                return null;
            }
            Sprite sprite = Sprite.Create(tex, new Rect(0f, 0f, tex.width, tex.height), Vector2.zero);
            sprite.name = path;
            return sprite as T;
        }
    }

    public class WWW
    {
        public string error;
        public Texture2D texture = new Texture2D(1, 1);

        /// <summary>
        /// Downloads inside the constructor and blocks until done. Unity's WWW loads in the
        /// background and is yielded or polled.
        /// </summary>
        public WWW(string url)
        {
            try
            {
                texture.LoadImage(new System.Net.Http.HttpClient().GetByteArrayAsync(url).Result);
            }
            catch (System.Exception e)
            {
                error = e.Message;
            }
        }
    }
}

namespace UnityEngine.UI
{
    public class Image : Component
    {
        public Sprite sprite;
        public Color color = new Color(1f, 1f, 1f, 1f);
    }
}

namespace TMPro
{
    public class TextMeshProUGUI : UnityEngine.Component
    {
        public string text = string.Empty;
    }
}
