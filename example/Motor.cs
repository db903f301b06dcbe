// Plays the engine's part: builds the game's two scenes in code, starts their scripts, clicks their buttons,
// types into their input fields, runs a frame after each and prints what changed on screen.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Motor
{
    // Objects the scripts switch on when needed start hidden.
    static readonly string[] gizli = { "PlayCanvas", "RegisterCan", "LoadCanvas", "NoConnect", "Game", "Uyusmuyor", "ZamanDurdur", "Ikikat", "YuzdeElli" };
    readonly string sunucu, baglantiKontrol;
    /// <summary>
    /// Every object of the loaded scene, both those Ekle makes and those Bagla makes for script
    /// fields; Yukle clears it on each scene change, and Nesne returns the first object with a
    /// given name.
    /// </summary>
    readonly List<GameObject> nesneler = new List<GameObject>();
    readonly List<MonoBehaviour> betikler = new List<MonoBehaviour>();
    /// <summary>
    /// The last printed state, kept across scene loads, so Yazdir prints only entries that are new
    /// or differ from it.
    /// </summary>
    Dictionary<string, string> onceki = new Dictionary<string, string>();

    // sunucu: the game server's address; baglantiKontrol: the host the connection check opens on port 80.
    public Motor(string sunucu, string baglantiKontrol)
    {
        this.sunucu = sunucu;
        this.baglantiKontrol = baglantiKontrol;
        // Application's flags are static, so a quit left over from an earlier Motor would make the
        // first Satir return false.
        Application.quitRequested = false;
        SceneManager.LoadScene(0);
        // Builds any scene left pending in SceneManager and runs the first frame before any input
        // is read.
        Kare();
    }

    public T Betik<T>() => betikler.OfType<T>().FirstOrDefault();
    public GameObject Nesne(string ad) => nesneler.Find(n => n.name == ad);

    // A line of input: "Script.Method" clicks that method, "field=text" types into that InputField.
    // Returns false once the game has quit.
    public bool Satir(string satir)
    {
        var esit = satir.IndexOf('=');
        var parca = satir.Split('.');
        var betik = betikler.Find(b => b.GetType().Name == parca[0]);
        // A line with '=' that names no InputField falls through to the method test, where only a
        // public method found by GetMethod counts as a button.
        if (esit > 0 && Nesne(satir[..esit])?.GetComponent<InputField>() is InputField alan)
            alan.text = satir[(esit + 1)..];
        else if (betik != null && parca.Length == 2 && betik.GetType().GetMethod(parca[1]) != null)
            Cagir(betik, parca[1]);
        else
            Console.WriteLine("bilinmiyor: " + satir);
        // Every line, even an unknown one, costs one frame, so a click's scene change and Update
        // effects show before Satir returns.
        Kare();
        return !Application.quitRequested;
    }

    void Kare()
    {
        // A loop, because a Start run by Yukle may ask for another scene; clearing pendingScene
        // before loading lets such a request be picked up on the next turn.
        while (SceneManager.pendingScene is int sahne)
        {
            SceneManager.pendingScene = null;
            Yukle(sahne);
        }
        Time.deltaTime = 1f / 60;
        foreach (var b in betikler.ToList())
            Cagir(b, "Update");
        Yazdir();
    }

    /// <summary>
    /// Scene 0 is the menu with its scripts and any other number is the registration scene; the
    /// order of the Ekle calls sets the order of Start and Update.
    /// </summary>
    void Yukle(int sahne)
    {
        Console.WriteLine("--- sahne " + sahne);
        nesneler.Clear();
        betikler.Clear();
        if (sahne == 0)
        {
            Ekle("HomeButtonControl", typeof(HomeButtonControl), typeof(ProfilScript));
            Camera.main = Ekle("Main Camera", typeof(Camera), typeof(lider)).GetComponent<Camera>();
            Ekle("ScrollText", typeof(ScrollText));
            Ekle("Purchaser", typeof(Purchaser));
            Ekle("Share", typeof(Share));
        }
        else
        {
            Camera.main = Ekle("Main Camera", typeof(Camera)).GetComponent<Camera>();
            Ekle("kayit", typeof(kayit));
        }
        // Start runs only after every object of the scene is made and wired, so a Start that looks
        // up other scripts or objects finds them all.
        foreach (var b in betikler.ToList())
            Cagir(b, "Start");
    }

    /// <summary>
    /// Only components that are MonoBehaviours are kept as scripts and get their fields wired; the
    /// object is returned so callers can take other components from it.
    /// </summary>
    GameObject Ekle(string ad, params Type[] turler)
    {
        var g = new GameObject(ad);
        nesneler.Add(g);
        foreach (var tur in turler)
            if (g.AddComponent(tur) is MonoBehaviour b)
            {
                betikler.Add(b);
                Bagla(b);
            }
        return g;
    }

    // Makes and wires every object a script's public field names, as the scene would.
    void Bagla(MonoBehaviour b)
    {
        // GetFields gives only public fields; each GameObject or Component field gets its own new
        // object named after the field, so two scripts with a same-named field get two objects and
        // Nesne finds the earlier one.
        foreach (var f in b.GetType().GetFields())
        {
            if (f.Name == "Sunucu")
                f.SetValue(b, sunucu);
            else if (f.Name == "BaglantiKontrol")
                f.SetValue(b, baglantiKontrol);
            else if (f.FieldType == typeof(GameObject) || f.FieldType.IsSubclassOf(typeof(Component)))
            {
                var g = new GameObject(f.Name);
                g.SetActive(!gizli.Contains(f.Name));
                nesneler.Add(g);
                f.SetValue(b, f.FieldType == typeof(GameObject) ? g : g.AddComponent(f.FieldType));
                if (f.FieldType == typeof(Canvas))
                    g.AddComponent<GraphicRaycaster>();
            }
        }
    }

    static void Cagir(MonoBehaviour b, string yontem)
    {
        try
        {
            // A missing method is skipped through ?., so a script without Start or Update is fine;
            // an exception inside the script is logged and the frame goes on.
            b.GetType().GetMethod(yontem, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(b, null);
        }
        catch (TargetInvocationException e)
        {
            Debug.Log(e.InnerException);
        }
    }

    void Yazdir()
    {
        var simdi = new Dictionary<string, string>();
        foreach (var g in nesneler)
        {
            // Keys are the object name for its visibility and name.Type for a component's value,
            // e.g. "UserName.Text"; objects sharing a name overwrite each other and the last one
            // wins.
            simdi[g.name] = g.activeSelf ? "shown" : "hidden";
            foreach (var c in g.GetComponents())
            {
                var deger = c switch
                {
                    Text t => t.text,
                    InputField i => i.text,
                    Animator a => a.lastTrigger,
                    GraphicRaycaster r => r.enabled ? "on" : "off",
                    AudioSource s => s.volume.ToString(CultureInfo.InvariantCulture),
                    Transform t when g.GetComponent<ScrollText>() != null => t.localPosition.ToString(),
                    _ => null
                };
                if (deger != null)
                    simdi[g.name + "." + c.GetType().Name] = deger.Replace("\n", " | ");
            }
        }
        foreach (var d in simdi)
            if (!onceki.TryGetValue(d.Key, out var v) || v != d.Value)
                Console.WriteLine(d.Key + ": " + d.Value);
        onceki = simdi;
    }
}
