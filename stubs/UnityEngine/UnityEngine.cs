// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI, UnityEngine.SceneManagement): Unity can't run here.
// Only the members the game's scripts call; no renderer, no device. example/ plays the engine's part.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;

namespace UnityEngine
{
    /// <summary>
    /// Imitates the Unity engine members that the game's scripts call. Effects are kept in plain
    /// fields (activeSelf, lastTrigger, quitRequested, pendingScene) or in a PlayerPrefs file,
    /// where the example host can read them. Where Unity would draw, play sound or talk to a
    /// device, the stub does nothing or only logs.
    /// </summary>
    public class Object
    {
        public string name;
        /// <summary>
        /// Destroy does nothing in this stub, whereas Unity removes the object at the end of the
        /// current frame.
        /// </summary>
        public static void Destroy(Object obj) { }
    }

    public class GameObject : Object
    {
        readonly List<Component> bilesenler = new List<Component>();
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }
        public GameObject gameObject => this;

        public GameObject(string name)
        {
            this.name = name;
            transform = (Transform)AddComponent(typeof(Transform));
        }

        public void SetActive(bool value) => activeSelf = value;
        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type tur)
        {
            var c = (Component)Activator.CreateInstance(tur);
            c.gameObject = this;
            bilesenler.Add(c);
            return c;
        }
        public T GetComponent<T>() => bilesenler.OfType<T>().FirstOrDefault();
        public IEnumerable<Component> GetComponents() => bilesenler;
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        // Runs the routine to its end at once: every WWW has finished when it is yielded.
        public void StartCoroutine(IEnumerator routine)
        {
            while (routine.MoveNext()) { }
        }
    }

    public class Transform : Component
    {
        public Vector3 localPosition;
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:0.0}, {1:0.0}, {2:0.0})", x, y, z);
    }

    public static class Time
    {
        public static float deltaTime;
    }

    public class Canvas : Behaviour { }

    public class Camera : Behaviour
    {
        public static Camera main { get; set; }
    }

    public class Animator : Behaviour
    {
        public string lastTrigger;
        public void SetTrigger(string name) => lastTrigger = name;
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1;
        /// <summary>
        /// Play does nothing in this stub, whereas Unity starts playing the source's clip.
        /// </summary>
        public void Play() { }
    }

    public static class Screen
    {
        public static int width { get; private set; }
        public static int height { get; private set; }
        /// <summary>
        /// This stub only records the numbers, whereas Unity also changes the real display
        /// resolution and fullscreen mode.
        /// </summary>
        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width;
            Screen.height = height;
        }
    }

    public static class Application
    {
        static string veriYolu = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Oyun");
        public static string persistentDataPath
        {
            get => Directory.CreateDirectory(veriYolu).FullName;
            set => veriYolu = value;
        }
        // Set by Quit: whoever plays the engine stops when it sees it.
        public static bool quitRequested;
        public static void Quit() => quitRequested = true;
        /// <summary>
        /// This stub only logs the link, whereas Unity opens it in the system's default browser.
        /// </summary>
        public static void OpenURL(string url) => Debug.Log("OpenURL " + url);
        public static void LoadLevel(int index) => SceneManagement.SceneManager.LoadScene(index);
    }

    public static class PlayerPrefs
    {
        static string yol;
        static Dictionary<string, string> degerler;

        // Kept as key=value lines in persistentDataPath/PlayerPrefs.txt, read again when that folder changes.
        static string Dosya => Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");

        static Dictionary<string, string> Degerler
        {
            get
            {
                var p = Dosya;
                if (p != yol)
                {
                    yol = p;
                    degerler = File.Exists(p) ? File.ReadAllLines(p).Select(l => l.Split('=', 2)).ToDictionary(a => a[0], a => a[1]) : new Dictionary<string, string>();
                }
                return degerler;
            }
        }

        public static int GetInt(string key) => Degerler.TryGetValue(key, out var v) ? int.Parse(v, CultureInfo.InvariantCulture) : 0;
        public static float GetFloat(string key, float defaultValue = 0) => Degerler.TryGetValue(key, out var v) ? float.Parse(v, CultureInfo.InvariantCulture) : defaultValue;
        public static string GetString(string key) => Degerler.GetValueOrDefault(key, string.Empty);
        public static void SetInt(string key, int value) => Set(key, value.ToString(CultureInfo.InvariantCulture));
        public static void SetFloat(string key, float value) => Set(key, value.ToString(CultureInfo.InvariantCulture));
        public static void SetString(string key, string value) => Set(key, value);

        /// <summary>
        /// Every Set writes the whole file at once, whereas Unity keeps changes in memory until
        /// Save is called or the application quits.
        /// </summary>
        static void Set(string key, string value)
        {
            Degerler[key] = value;
            Save();
        }

        public static void Save() => File.WriteAllLines(Dosya, Degerler.Select(d => d.Key + "=" + d.Value));
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public class WWWForm
    {
        internal readonly List<KeyValuePair<string, string>> alanlar = new List<KeyValuePair<string, string>>();
        public void AddField(string fieldName, string value) => alanlar.Add(new KeyValuePair<string, string>(fieldName, value));
    }

    // GET, or POST with a form; finished when constructed.
    public class WWW
    {
        static readonly HttpClient http = new HttpClient(new HttpClientHandler { UseProxy = false });
        public string text = string.Empty;
        public string error;

        public WWW(string url, WWWForm form = null)
        {
            try
            {
                var cevap = form == null ? http.GetAsync(url).Result : http.PostAsync(url, new FormUrlEncodedContent(form.alanlar)).Result;
                text = cevap.Content.ReadAsStringAsync().Result;
                if (!cevap.IsSuccessStatusCode)
                    error = (int)cevap.StatusCode + " " + cevap.ReasonPhrase;
            }
            catch (Exception e)
            {
                error = e.GetBaseException().Message;
            }
        }

        public static string EscapeURL(string s) => WebUtility.UrlEncode(s);
    }

    public class WaitForEndOfFrame { }

    public enum TextureFormat { RGB24 }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
    }

    // No renderer: ReadPixels leaves the pixels blank.
    public class Texture2D : Object
    {
        readonly int genislik, yukseklik;
        public Texture2D(int width, int height, TextureFormat format, bool mipChain) { genislik = width; yukseklik = height; }
        public void ReadPixels(Rect source, int destX, int destY) { }
        public void Apply() { }
        public byte[] EncodeToPNG()
        {
            var m = new MemoryStream();
            BigGustave.PngBuilder.Create(genislik, yukseklik, false).Save(m);
            return m.ToArray();
        }
    }

    // No device: each call is written with Debug.Log; calls that return an object give one named after the call.
    public class AndroidJavaObject
    {
        readonly string ad;
        public AndroidJavaObject(string className, params object[] args) { ad = className; }
        public T Call<T>(string methodName, params object[] args) => Cagir<T>(methodName, args);
        public void Call(string methodName, params object[] args) => Cagir<object>(methodName, args);
        public T CallStatic<T>(string methodName, params object[] args) => Cagir<T>(methodName, args);
        public T GetStatic<T>(string fieldName) => Cagir<T>(fieldName, null);

        T Cagir<T>(string uye, object[] args)
        {
            Debug.Log(ad + "." + uye + (args == null ? string.Empty : "(" + string.Join(", ", args) + ")"));
            if (typeof(T) == typeof(string))
                return (T)(object)uye;
            if (typeof(T) == typeof(AndroidJavaObject))
                return (T)(object)new AndroidJavaObject(uye);
            return default;
        }
        public override string ToString() => ad;
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = string.Empty;
    }

    public class InputField : Behaviour
    {
        public string text = string.Empty;
    }

    public class GraphicRaycaster : Behaviour { }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // As in Unity, the load takes effect after the current call: whoever plays the engine carries it out.
        public static int? pendingScene;
        public static void LoadScene(int sceneBuildIndex) => pendingScene = sceneBuildIndex;
    }
}
