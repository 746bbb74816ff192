// Part of the stand-in for Unity: PlayerPrefs, JsonUtility, Debug, Application, Screen, Resources, SceneManager,
// assets, the non-UI components, attributes, enums and the Android bridge classes.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
    // Kept in the file named by UNITY_PLAYERPREFS (default PlayerPrefs.txt), one "type<TAB>key<TAB>value" line
    // per key, written on every change.
    public static class PlayerPrefs
    {
        static Dictionary<string, KeyValuePair<char, string>> prefs;
        static string path;

        internal static void Load()
        {
            string name = Environment.GetEnvironmentVariable("UNITY_PLAYERPREFS");
            path = Path.GetFullPath(string.IsNullOrEmpty(name) ? "PlayerPrefs.txt" : name);
            prefs = new Dictionary<string, KeyValuePair<char, string>>();
            if (File.Exists(path))
            {
                foreach (string line in File.ReadAllLines(path))
                {
                    string[] parts = line.Split('\t');
                    if (parts.Length == 3 && parts[0].Length == 1)
                    {
                        prefs[Unescape(parts[1])] = new KeyValuePair<char, string>(parts[0][0], Unescape(parts[2]));
                    }
                }
            }
        }

        static Dictionary<string, KeyValuePair<char, string>> Prefs
        {
            get
            {
                if (prefs == null)
                {
                    Load();
                }
                return prefs;
            }
        }

        static void Write()
        {
            StringBuilder text = new StringBuilder();
            foreach (KeyValuePair<string, KeyValuePair<char, string>> pair in prefs)
            {
                text.Append(pair.Value.Key).Append('\t').Append(Escape(pair.Key)).Append('\t').Append(Escape(pair.Value.Value)).Append('\n');
            }
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, text.ToString());
        }

        static string Escape(string s)
        {
            return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");
        }

        static string Unescape(string s)
        {
            StringBuilder b = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                char c = s[i];
                if (c == '\\' && i + 1 < s.Length)
                {
                    c = s[++i];
                    c = c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c;
                }
                b.Append(c);
            }
            return b.ToString();
        }

        static string Get(string key, char type)
        {
            return Prefs.TryGetValue(key, out KeyValuePair<char, string> entry) && entry.Key == type ? entry.Value : null;
        }

        static void Set(string key, char type, string value)
        {
            Prefs[key] = new KeyValuePair<char, string>(type, value);
            Write();
        }

        public static int GetInt(string key)
        {
            return GetInt(key, 0);
        }

        public static int GetInt(string key, int defaultValue)
        {
            string value = Get(key, 'i');
            return value == null ? defaultValue : int.Parse(value, CultureInfo.InvariantCulture);
        }

        public static float GetFloat(string key)
        {
            return GetFloat(key, 0f);
        }

        public static float GetFloat(string key, float defaultValue)
        {
            string value = Get(key, 'f');
            return value == null ? defaultValue : float.Parse(value, CultureInfo.InvariantCulture);
        }

        public static string GetString(string key)
        {
            return GetString(key, "");
        }

        public static string GetString(string key, string defaultValue)
        {
            return Get(key, 's') ?? defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            Set(key, 'i', value.ToString(CultureInfo.InvariantCulture));
        }

        public static void SetFloat(string key, float value)
        {
            Set(key, 'f', value.ToString("R", CultureInfo.InvariantCulture));
        }

        public static void SetString(string key, string value)
        {
            Set(key, 's', value);
        }

        /// <summary>
        /// The body is empty because every Set call already rewrites the file. In Unity, Save is
        /// the call that writes pending changes to disk.
        /// </summary>
        public static void Save()
        {
        }
    }

    public static class JsonUtility
    {
        public static T FromJson<T>(string json)
        {
            // Text is mapped with LitJson's JsonMapper, not Unity's serializer. Null or empty text
            // gives default(T) without parsing.
            return string.IsNullOrEmpty(json) ? default(T) : LitJson.JsonMapper.ToObject<T>(json);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            // Log and LogError both write the bare message to standard error. Unlike Unity's
            // console, nothing marks which line is an error.
            Console.Error.WriteLine(message);
        }

        public static void LogError(object message)
        {
            Console.Error.WriteLine(message);
        }

        public static void LogException(Exception exception)
        {
            Console.Error.WriteLine(exception);
        }
    }

    public static class Application
    {
        public static RuntimePlatform platform
        {
            // The value is fixed here. Unity reports the platform the player is actually running
            // on.
            get { return RuntimePlatform.LinuxPlayer; }
        }

        public static bool runInBackground { get; set; }

        public static string streamingAssetsPath
        {
            // The path is the StreamingAssets folder under the program's base directory, not the
            // platform-specific location that Unity gives.
            get { return Path.Combine(AppContext.BaseDirectory, "StreamingAssets"); }
        }

        public static void Quit()
        {
            Engine.QuitRequested = true;
        }

        // Loads at the end of the current frame.
        public static void LoadLevel(int index)
        {
            Engine.LoadLevel(index);
        }
    }

    public static class Screen
    {
        public static int width
        {
            // Width and height are fixed here at 640 by 1136. Unity reports the current resolution
            // of the screen or window.
            get { return 640; }
        }

        public static int height
        {
            get { return 1136; }
        }

        public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }

    public enum RuntimePlatform
    {
        Android = 11,
        LinuxPlayer = 13
    }

    public enum KeyCode
    {
        None = 0,
        Escape = 27
    }

    public static class Resources
    {
        public static Object Load(string path)
        {
            Engine.resources.TryGetValue(path, out Object asset);
            return asset;
        }

        public static T Load<T>(string path) where T : Object
        {
            return Load(path) as T;
        }
    }

    // ---- assets ----

    public class Sprite : Object
    {
    }

    public class Texture : Object
    {
    }

    public class Mesh : Object
    {
    }

    public class Material : Object
    {
        public Texture mainTexture { get; set; }
    }

    public struct CombineInstance
    {
    }

    public sealed class AudioClip : Object
    {
        public float length { get; private set; }

        // A silent clip of lengthSamples / frequency seconds.
        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            // The channels and stream arguments are ignored, and no sample data is kept. Unity's
            // Create allocates the clip with the given channel count.
            return new AudioClip { name = name, length = (float)lengthSamples / frequency };
        }
    }

    // ---- components ----

    public sealed class SpriteRenderer : Component
    {
        [SerializeField] Color m_Color = Color.white;
        [SerializeField] Sprite m_Sprite;

        public Color color
        {
            get { return m_Color; }
            set { m_Color = value; }
        }

        public Sprite sprite
        {
            get { return m_Sprite; }
            set { m_Sprite = value; }
        }
    }

    // Plays silently: isPlaying holds for the clip's length after Play.
    public sealed class AudioSource : Behaviour
    {
        [SerializeField] AudioClip m_Clip;
        [SerializeField] float m_Volume = 1f;
        bool playing;
        double startTime;

        public AudioClip clip
        {
            get { return m_Clip; }
            set { m_Clip = value; }
        }

        public float volume
        {
            get { return m_Volume; }
            set { m_Volume = value < 0f ? 0f : value > 1f ? 1f : value; }
        }

        public bool isPlaying
        {
            get { return playing && m_Clip != null && Engine.now - startTime < m_Clip.length; }
        }

        public void Play()
        {
            playing = true;
            startTime = Engine.now;
        }
    }

    // No solver: each fixed step gravity (when used) changes the velocity and the velocity moves the object.
    public sealed class Rigidbody : Component
    {
        static readonly Vector3 gravity = new Vector3(0f, -9.81f, 0f);

        [SerializeField] bool m_UseGravity = true;

        public Vector3 velocity { get; set; }

        public bool useGravity
        {
            get { return m_UseGravity; }
            set { m_UseGravity = value; }
        }

        // Mass is 1: the force is added to the velocity.
        public void AddForce(Vector3 force)
        {
            // Unity's AddForce defaults to ForceMode.Force, which scales the force by mass and by
            // the fixed time step. Here the whole force is added at once, as an impulse would act
            // on a mass of 1.
            velocity += force;
        }

        public void AddForce(float x, float y, float z)
        {
            AddForce(new Vector3(x, y, z));
        }

        internal void Simulate(float dt)
        {
            if (destroyed || !m_GameObject.Live || !m_GameObject.activeInHierarchy)
            {
                return;
            }
            if (m_UseGravity)
            {
                velocity += gravity * dt;
            }
            transform.position += velocity * dt;
        }
    }

    public class Collision
    {
    }

    public sealed class ParticleSystem : Component
    {
        [SerializeField] MinMaxCurve m_RateOverTime = new MinMaxCurve(10f);

        public EmissionModule emission
        {
            get { return new EmissionModule(this); }
        }

        // Like Unity's, a view that writes through to its particle system.
        public struct EmissionModule
        {
            readonly ParticleSystem system;

            internal EmissionModule(ParticleSystem system)
            {
                this.system = system;
            }

            public MinMaxCurve rateOverTime
            {
                get { return system.m_RateOverTime; }
                set { system.m_RateOverTime = value; }
            }
        }

        public struct MinMaxCurve
        {
            public MinMaxCurve(float constant)
            {
                this.constant = constant;
            }

            public float constant { get; set; }

            public static implicit operator MinMaxCurve(float constant)
            {
                return new MinMaxCurve(constant);
            }
        }
    }

    public sealed class Animation : Behaviour
    {
        public bool Play()
        {
            // This stub always returns true and plays nothing. Unity's Play returns false when
            // there is no animation clip it can play.
            return true;
        }
    }

    public sealed class Camera : Behaviour
    {
    }

    // ---- attributes ----

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class DisallowMultipleComponent : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ExecuteInEditMode : Attribute
    {
    }

    // AddComponent adds the required components first when they are missing.
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        internal readonly Type[] types;

        public RequireComponent(params Type[] types)
        {
            this.types = types;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }

    // ---- Android (reached only on Android) ----

    public class AndroidJavaObject
    {
        public AndroidJavaObject(string className, params object[] args)
        {
            throw new NotSupportedException("Android only");
        }

        public void Call(string methodName, params object[] args)
        {
            throw new NotSupportedException("Android only");
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className)
        {
        }

        public T GetStatic<T>(string fieldName)
        {
            throw new NotSupportedException("Android only");
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // The scene loads on the frame after allowSceneActivation is true.
        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            return Engine.LoadSceneAsync(sceneName);
        }
    }
}
