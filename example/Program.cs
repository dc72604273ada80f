// Does Unity's part for the game's scripts: builds each scene's objects in code (the scenes are
// not written), runs frames through the stand-in's player loop, takes typed commands and prints
// what a player would see and hear.
using System;
using System.Globalization;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Host state is static and shared with PlayerLoop. Build replaces game at every scene load, so a
/// disc read before a load belongs to the scene that was torn down.
/// </summary>
public static class Program
{
    // The loaded scene's disc.
    public static OrtaDonen game;

    /// <summary>
    /// The optional first argument names the PlayerPrefs file, and each input line is one command.
    /// The loop ends at end of input or once Application.Quit sets PlayerLoop.quit, which is tested
    /// before the next line is read.
    /// </summary>
    static void Main(string[] args)
    {
        Begin(args.Length > 0 ? args[0] : "PlayerPrefs.txt");
        string line;
        while (!PlayerLoop.quit && (line = Console.ReadLine()) != null)
        {
            Command(line);
        }
    }

    // Keeps PlayerPrefs in the given file, loads "MainMenu" and runs its first frame.
    public static void Begin(string prefs)
    {
        // Invariant culture makes float.TryParse of touch coordinates and the printed numbers use
        // a dot whatever the machine's locale.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        PlayerPrefs.path = prefs;
        // Index 0 is the menu and index i holds the scene named i, so Application.loadedLevel
        // equals the level number: scene "6" has index 6. A name outside "1" to "50", such as
        // "51", is refused by LoadLevel.
        PlayerLoop.scenes = new string[51];
        PlayerLoop.scenes[0] = "MainMenu";
        for (int i = 1; i <= 50; i++)
        {
            PlayerLoop.scenes[i] = i.ToString();
        }
        // PlayerLoop.Load calls this with the scene name after emptying the object list.
        PlayerLoop.build = Build;
        // Clearing quit and the input lets Begin start over in the same process, as each test
        // does.
        PlayerLoop.quit = false;
        Release();
        // LoadLevel only records the scene. The first frame runs whatever objects are already
        // loaded and builds MainMenu at its end, and the second runs the menu scripts' Start and
        // first Update.
        Application.LoadLevel("MainMenu");
        PlayerLoop.Frame();
        PlayerLoop.Frame();
    }

    // One command; what it presses is released on the next frame, the next command's first.
    public static void Command(string line)
    {
        // Empty entries are dropped, so extra spaces between words are allowed.
        string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        int n = 1;
        float x = 0, y = 0;
        KeyCode key;
        // Releasing first means the previous command's key, mouse or touch is held for all of its
        // frames and reads as released (GetKeyUp, GetMouseButtonUp) on this command's first frame.
        Release();
        if (w.Length == 2 && w[0] == "wait" && int.TryParse(w[1], out n))
        {
            // "wait n" runs n frames with nothing held, and a zero or negative n runs none.
            Frames(n);
        }
        else if (w.Length >= 2 && w.Length <= 3 && w[0] == "key" && Enum.TryParse(w[1], out key) && Enum.IsDefined(key) && (w.Length == 2 || int.TryParse(w[2], out n)))
        {
            // Enum.IsDefined rejects numeric text such as "7", which Enum.TryParse would accept. n
            // defaults to 1, so "key UpArrow 10" holds the key for ten frames and GetKeyDown is
            // true only on the first.
            Input.keys.Add(key);
            Frames(n);
        }
        else if (w.Length == 3 && w[0] == "touch" && float.TryParse(w[1], out x) && float.TryParse(w[2], out y))
        {
            // One touch in phase Began at pixel (x, y), which Input also counts as mouse button 0,
            // for one frame.
            Input.touches = new Touch[] { new Touch { phase = TouchPhase.Began, position = new Vector2(x, y) } };
            Frames(1);
        }
        else if (w.Length == 1 && w[0] == "mouse")
        {
            Input.mouse = true;
            Frames(1);
        }
        else if (w.Length == 2 && w[0] == "click")
        {
            // Click runs its own frame, but only when the button can be pressed.
            Click(w[1]);
        }
        else if (w.Length == 1 && w[0] == "show")
        {
            Show();
        }
        else
        {
            // Also reached when a number does not parse, as in "wait x", or when the word count is
            // wrong, as in "touch 1".
            Console.WriteLine("unknown command or bad number: " + line);
        }
    }

    public static GameObject Find(string name)
    {
        // Gives the first object with the name in creation order, or null. Only the current
        // scene's objects are listed, since a load empties the list.
        return PlayerLoop.objects.Find(o => o.name == name);
    }

    // Unity's event system presses a button during Update, with the mouse.
    static void Click(string name)
    {
        // Only the button's own object must be active, not its parents. The press is left for
        // EventSystem.Update to carry out in the frame run here, with the mouse down as in a real
        // click.
        GameObject o = Find(name);
        Button button = o == null ? null : o.GetComponent<Button>();
        if (button == null)
        {
            Console.WriteLine("no button " + name);
        }
        else if (!o.active)
        {
            Console.WriteLine(name + " is hidden");
        }
        else
        {
            EventSystem.pressed = button;
            Input.mouse = true;
            Frames(1);
        }
    }

    static void Release()
    {
        // Drops everything the previous command set, before the next command sets its own input.
        Input.keys.Clear();
        Input.mouse = false;
        Input.touches = new Touch[0];
    }

    static void Frames(int n)
    {
        // Stops as soon as a frame quits, so no frame runs after Application.Quit.
        for (int i = 0; i < n && !PlayerLoop.quit; i++)
        {
            PlayerLoop.Frame();
        }
    }

    static void Show()
    {
        // Needs a built scene, since it reads the current disc's fields.
        Color c = game.AnaKamera.backgroundColor;
        Console.WriteLine("scene " + Application.loadedLevelName + ", disc angle " + game.transform.rotation.eulerAngles.z.ToString("0.##")
            + ", scale " + game.transform.localScale.x.ToString("0.##") + ", OrtaHiz " + game.OrtaHiz + ", camera " + c.r + " " + c.g + " " + c.b);
        foreach (Text t in new Text[] { game.ensonLevelİsmi, game.Tamamlandi, game.Basarisiz, game.YuklenenLevelAdi })
        {
            // A text counts as shown only when the component is enabled and its object is active.
            Console.WriteLine(t.gameObject.name + " \"" + t.text + "\" " + (t.enabled && t.active ? "shown" : "hidden"));
        }
        foreach (GameObject o in PlayerLoop.objects)
        {
            LineRenderer line = o.GetComponent<LineRenderer>();
            if (!o.active)
            {
                Console.WriteLine(o.name + " hidden");
            }
            if (o.tag == "alltops")
            {
                // Expects each object tagged alltops to have a parent, and Build puts every ball
                // under the row.
                Console.WriteLine(o.name + " under " + o.transform.parent.gameObject.name + " at " + o.transform.position);
            }
            if (line != null)
            {
                Console.WriteLine("line of " + o.name + " from " + line.positions[0] + " to " + line.positions[1] + ", width " + line.startWidth);
            }
        }
        Console.WriteLine("upright turned " + Find("upright").transform.rotation.eulerAngles.z.ToString("0.##"));
        // Read from the file, which SetString rewrites on every change, so this shows what is
        // saved.
        Console.WriteLine("PlayerPrefs: " + (File.Exists(PlayerPrefs.path) ? string.Join(", ", File.ReadAllLines(PlayerPrefs.path)) : "none"));
    }

    // Every scene has the same objects; the scripts tell the menu from a level by the scene's name.
    static void Build(string scene)
    {
        // Every object made here joins PlayerLoop.objects in this order. That is the order in
        // which scripts get each frame's messages and in which Find searches.
        GameObject disc = Make("disc", null, 0, 0);
        game = disc.AddComponent<OrtaDonen>();
        disc.AddComponent<AudioSource>();
        // The trigger distance for a ball is 1.5 + 0.2 = 1.7 at scale 1. A ball at y -1.65, which
        // is 1.65 from the centre, touches the disc, and one at -2.65 does not.
        disc.AddComponent<CircleCollider2D>().radius = 1.5f;
        game.ortamerkez = Make("ortamerkez", disc.transform, 0, 0).transform;
        game.AnaKamera = Make("AnaKamera", null, 0, 0).AddComponent<Camera>();
        game.ensonLevelİsmi = Make("ensonLevelİsmi", null, 0, 0).AddComponent<Text>();
        game.Tamamlandi = Make("Tamamlandi", null, 0, 0).AddComponent<Text>();
        game.Basarisiz = Make("Basarisiz", null, 0, 0).AddComponent<Text>();
        game.YuklenenLevelAdi = Make("YuklenenLevelAdi", null, 0, 0).AddComponent<Text>();
        game.oynaButonu = Wire("play", game.oyunuBaslat);
        Wire("restart", game.YenidenBasla);
        Wire("reset", game.Biryap);
        Wire("rate", game.OyVerURL);
        Wire("fire", game.ClickTusu);
        game.mainTouch = Area("mainTouch");
        // Live only in the menu. In a level, HitTest on it is false because its object is
        // inactive.
        game.mainTouch.active = scene == "MainMenu";
        game.MultiSingleTouch = Area("MultiSingleTouch");
        game.butonClick = new AudioClip { name = "butonClick" };
        game.TopClick = new AudioClip { name = "TopClick" };
        game.FailSes = new AudioClip { name = "FailSes" };
        game.LevelUpses = new AudioClip { name = "LevelUpses" };

        // The row: each fire brings the next ball to y = -1.65, into the disc's trigger.
        game.ToplarDiziYukariTasi = Make("ToplarDiziYukariTasi", null, 0, -2.65f).transform;
        // Ball i is placed at world y -1.65 - i under the row at -2.65, so ball1 starts at -2.65
        // and ball5 at -6.65. Ball i reaches -1.65 after the row has risen i times.
        for (int i = 1; i <= 5; i++)
        {
            GameObject ball = Ball("ball" + i, game.ToplarDiziYukariTasi, 0, -1.65f - i);
            ball.tag = "alltops";
            Top1 top = ball.AddComponent<Top1>();
            top.OrtaDonenSeyinOrtasi = game.ortamerkez;
            // PlayerLoop neither starts nor calls a disabled script until something enables it.
            top.enabled = false;
        }
        // Both pre-placed balls lie 1.65 from the centre, inside the disc's trigger distance. As
        // the disc's children, they turn with it.
        Ball("placed1", disc.transform, 0, 1.65f).AddComponent<top_arkaplan>().OrtaDonenSeyinOrtasi = game.ortamerkez;
        Ball("placed2", disc.transform, -1.65f, 0).AddComponent<top_arkaplan>().OrtaDonenSeyinOrtasi = game.ortamerkez;

        GameObject upright = Make("upright", disc.transform, 0, 0.8f);
        upright.AddComponent<sabit>();
        GameObject ray = Make("rayDeneme", null, 0, 0);
        ray.AddComponent<LineRenderer>();
        rayDeneme rayScript = ray.AddComponent<rayDeneme>();
        rayScript.obje1 = game.ortamerkez;
        rayScript.obje2 = game.ToplarDiziYukariTasi;
        yeniKod debugLine = Make("yeniKod", null, 0, 0).AddComponent<yeniKod>();
        debugLine.Obje1 = disc.transform;
        debugLine.Obje2 = upright.transform;
        // The shooter's circle touches a ball within 0.2 + 0.2 = 0.4, which means the ball at y
        // -3.65: ball2 before any fire, ball3 after one.
        GameObject shooter = Make("kodlar", null, 0, -3.65f);
        shooter.AddComponent<CircleCollider2D>().radius = 0.2f;
        kodlar shooterScript = shooter.AddComponent<kodlar>();
        shooterScript.DonenSeyinOrtasi = game.ortamerkez;
        // Found by name, so it relies on the balls made above.
        shooterScript.top1 = Find("ball1");
        shooterScript.Havuz = Make("Havuz", null, 3, -3.65f).transform;
        // With the default radius of 0.5 it touches a ball less than 0.7 away, so ball5 at -6.65,
        // 0.55 away, is already inside at the start.
        GameObject under = Make("toplariustecek", null, 0, -7.2f);
        under.AddComponent<CircleCollider2D>();
        under.AddComponent<toplariustecek>();
        // Made last, so its Update, which runs a clicked handler, comes after every other script's
        // Update in the frame.
        Make("EventSystem", null, 0, 0).AddComponent<EventSystem>();
    }

    static GameObject Make(string name, Transform parent, float x, float y)
    {
        GameObject o = new GameObject(name);
        // The parent is set before the position, so x and y are world coordinates whatever the
        // parent.
        o.transform.parent = parent;
        o.transform.position = new Vector3(x, y, 0);
        return o;
    }

    static GameObject Ball(string name, Transform parent, float x, float y)
    {
        GameObject ball = Make(name, parent, x, y);
        ball.AddComponent<CircleCollider2D>().radius = 0.2f;
        ball.AddComponent<LineRenderer>();
        return ball;
    }

    static Button Wire(string name, Action handler)
    {
        Button button = Make(name, null, 0, 0).AddComponent<Button>();
        button.onClick = handler;
        return button;
    }

    // The lower part of an 800 x 600 screen.
    static GUITexture Area(string name)
    {
        // areaMin stays at (0, 0), so "touch 400 100" lands inside and any y above 300 misses.
        GUITexture area = Make(name, null, 0, 0).AddComponent<GUITexture>();
        area.areaMax = new Vector2(800, 300);
        return area;
    }
}

// Presses the clicked button during Update, as Unity's event system does.
public class EventSystem : MonoBehaviour
{
    /// <summary>
    /// Static, so every EventSystem shares it. Click sets it, and the next Update uses it up.
    /// </summary>
    public static Button pressed;

    void Update()
    {
        if (pressed != null)
        {
            Button button = pressed;
            // Cleared before the call, so the handler runs once even if it sets another press or
            // loads a scene.
            pressed = null;
            button.onClick();
        }
    }
}
