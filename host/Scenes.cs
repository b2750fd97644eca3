// The game's two scenes as the engine would load them: only the objects and inspector values that
// the scripts read. Art is blank: empty clips and sprites, white images. Prefabs are inactive objects.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds build indices 0 and 1. Each builder runs while the engine's building flag is set, so no
/// Awake or OnEnable runs until the whole scene exists.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        Engine.Register(0, Menu);
        Engine.Register(1, Game);
    }

    /// <summary>
    /// The parent is set after creation. The object starts at the origin, so its local position
    /// equals its world offset from the parent.
    /// </summary>
    static GameObject New(string name, Transform parent, params Type[] types)
    {
        GameObject go = new GameObject(name, types);
        go.transform.parent = parent;
        return go;
    }
    /// <summary>
    /// Every UI element is an object carrying an Image. An inactive one is not woken at load and is
    /// woken later by SetActive(true).
    /// </summary>
    static GameObject Ui(string name, Transform parent, bool active = true)
    {
        GameObject go = New(name, parent, typeof(Image));
        go.SetActive(active);
        return go;
    }
    static Text Label(string name, Transform parent)
    {
        return New(name, parent, typeof(Text)).GetComponent<Text>();
    }
    /// <summary>
    /// Children are named from 1 upward, so Row("Shot", canvas, 6, false) makes Shot1 to Shot6, all
    /// inactive.
    /// </summary>
    static Transform Row(string name, Transform parent, int count, bool active)
    {
        Transform row = New(name, parent).transform;
        for (int i = 1; i <= count; i++) Ui(name + i, row, active);
        return row;
    }
    /// <summary>
    /// Each call creates count separate blank clips.
    /// </summary>
    static AudioClip[] Clips(int count)
    {
        return Enumerable.Range(0, count).Select(i => new AudioClip()).ToArray();
    }

    static void Menu()
    {
        GameObject music = New("Music", null, typeof(AudioSource));
        music.GetComponent<AudioSource>().clip = new AudioClip();
        music.AddComponent<SoundManager>();
        New("GoogleServices", null).AddComponent<googlemanager>();
        New("Store", null).AddComponent<Purchaser>();

        Transform canvas = New("Canvas", null).transform;
        UIController ui = New("UI", null).AddComponent<UIController>();
        ui.PackageName = "com.example.birdhunt";
        ui.QuitGamePanel = Ui("QuitPanel", canvas, false);
        ui.SoundButton = Ui("SoundButton", canvas).GetComponent<Image>();
        // The mark is a child of the sound button and starts hidden.
        Ui("SoundOffMark", ui.SoundButton.transform, false);
        ui.Txt_Highscore = Label("HighScore", canvas);
        ui.loadingpanel = Ui("LoadingPanel", canvas, false);
        // The bar's own flag is active, but it stays out of the hierarchy until its parent
        // LoadingPanel is shown.
        ui.Loadingbar = Ui("LoadingBar", ui.loadingpanel.transform).GetComponent<Image>();

        Transform panel = New("ShopPanel", canvas).transform;
        shop s = panel.gameObject.AddComponent<shop>();
        // The order fixes the indices: 0 to 3 are the guns Gun0 to Gun3, and 4 is the no-ads item.
        s.products = new[] { "Gun0", "Gun1", "Gun2", "Gun3", "NoAdsItem" }.Select(n => Ui(n, panel).transform).ToArray();
        // The cost label sits inside the CostTag image, so showing or hiding the tag also shows or
        // hides the label.
        s.guncost = Label("Cost", Ui("CostTag", panel).transform);
        s.coinT = Label("Coins", panel);
        // All six shop shot markers start active.
        s.shots = Row("ShopShot", panel, 6, true);
        s.noads = Ui("NoAdsLabel", panel).transform;
        s.lockg = Ui("Lock", panel);
        s.buybtn = Ui("BuyButton", panel);
        s.selectbtn = Ui("SelectButton", panel);
        s.coincostbtn = Ui("CoinCostButton", panel);
        s.selected = Ui("SelectedMark", panel);
        // The notify panel hangs from the canvas rather than the shop panel, so it stays visible
        // even if the shop panel is hidden.
        s.notify = Ui("NotifyPanel", canvas, false);
        s.notifytext = Label("NotifyText", s.notify.transform);
    }

    static void Game()
    {
        Transform canvas = New("Canvas", null).transform;
        // The ten active markers Marker1 to Marker10 form one row that GameManager and
        // UIController both receive.
        Transform markers = Row("Marker", canvas, 10, true);
        GameObject gameover = Ui("GameOverPanel", canvas, false);
        // The stats panel is nested in the game-over panel, so the three final labels below show
        // only when both panels are active.
        GameObject stats = Ui("StatsPanel", gameover.transform, false);

        GameManager gm = New("GameManager", null).AddComponent<GameManager>();
        gm.birdsremaining = markers;
        gm.Txt_score = Label("Score", canvas);
        gm.Txt_coins = Label("RunCoins", canvas);
        gm.GameOverPanel = gameover;
        gm.Txt_gameOverPanel_score = Label("FinalScore", stats.transform);
        gm.Txt_highscore_gameoverpanel = Label("FinalHighScore", stats.transform);
        gm.Txt_round_gameoverpanel = Label("FinalRound", stats.transform);
        gm.roundpanel = Ui("RoundPanel", canvas, false);
        gm.roundtext = Label("RoundPanelText", gm.roundpanel.transform);
        gm.notifygover = Ui("GameOverNotice", canvas, false);
        gm.escaperound = 5;

        UIController ui = New("UI", null).AddComponent<UIController>();
        ui.PackageName = "com.example.birdhunt";
        ui.birdsremaining = markers.gameObject;
        ui.QuitGamePanel = Ui("QuitPanel", canvas, false);
        ui.gameoverpanel = gameover;
        // The retry panel and its bar also live inside the game-over panel.
        ui.retrivepanel = Ui("RetryPanel", gameover.transform, false);
        ui.retrive = Ui("RetryBar", ui.retrivepanel.transform).GetComponent<Image>();
        ui.gamestatspanel = stats;
        ui.Round = Label("RoundText", canvas);

        GameObject effects = New("Sounds", null, typeof(AudioSource));
        effects.AddComponent<sounds>().audioclips = Clips(5);

        // One inactive dead-bird prototype is shared as the die sprite by all five birds.
        GameObject dead = New("deadbird", null, typeof(Rigidbody2D), typeof(birdDie));
        dead.SetActive(false);
        spawnBird spawner = New("BirdSpawner", null).AddComponent<spawnBird>();
        // Five inactive bird prototypes with radius 1. Index 4, "gold", is tagged coin, and the
        // other four are tagged bird.
        spawner.Bird = new[] { "bird1", "bird2", "bird3", "bird4", "gold" }.Select(n =>
        {
            GameObject bird = New(n, null, typeof(AudioSource), typeof(CircleCollider2D));
            bird.SetActive(false);
            bird.tag = n == "gold" ? "coin" : "bird";
            bird.GetComponent<CircleCollider2D>().radius = 1f;
            bird.AddComponent<birdfly>().diesprite = new[] { dead };
            return bird.transform;
        }).ToArray();
        // Three spawn points on the line y = −4, at x = −6, 0 and 6.
        spawner.spawnPos = new[] { -6f, 0f, 6f }.Select(x =>
        {
            Transform p = New("SpawnPoint", null).transform;
            p.position = new Vector3(x, -4, 0);
            return p;
        }).ToArray();

        GameObject cam = New("Main Camera", null, typeof(Camera));
        // The camera sits 10 units behind the z = 0 plane that holds the birds and move points.
        cam.transform.position = new Vector3(0, 0, -10);
        cam.AddComponent<camControl>();

        // Shot1 to Shot6 start inactive. All four guns share this row, and the selector takes the
        // same children by index 0 to 5.
        Transform shots = Row("Shot", canvas, 6, false);
        // Because RectTransform derives from Transform, the GameObject constructor uses it as the
        // object's transform, which gives the button an anchoredPosition.
        GameObject reset = New("ResetButton", canvas, typeof(RectTransform), typeof(Image));
        reset.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -480);
        GameObject tutorial = Ui("TutorialPanel", canvas, false);
        GameObject[] guns = new GameObject[4];
        for (int i = 0; i < 4; i++)
        {
            guns[i] = New("Gun" + i, null, typeof(AudioSource));
            guns[i].SetActive(false);
            // All four guns sit at (0, −1, −9), just in front of the camera.
            guns[i].transform.position = new Vector3(0, -1, -9);
            gunrotate g = guns[i].AddComponent<gunrotate>();
            g.audioclips = Clips(2);
            g.FireBlast = New("FireBlast", guns[i].transform);
            g.crosshair = Ui("Crosshair", guns[i].transform).transform;
            g.TargetPoint = New("TargetPoint", guns[i].transform).transform;
            // Set after parenting, this is a world position: with the gun at (0, −1, −9) and
            // unrotated, the local position becomes (0, 1, 9).
            g.TargetPoint.position = new Vector3(0, 0, 0);
            g.shotsremaining = shots.gameObject;
            g.resetbutton = reset;
            g.tutorialpanel = tutorial;
        }

        gunselector selector = New("GunSelector", null).AddComponent<gunselector>();
        selector.Guns = guns;
        selector.shots = Enumerable.Range(0, 6).Select(i => shots.GetChild(i).gameObject).ToArray();

        // A named object at (0, 8, 0).
        New("excapepos", null).transform.position = new Vector3(0, 8, 0);
        // The loops make 15 move points, 3 rows of 5, added row by row from y = −2. Child 0 is at
        // (−6, −2), child 5 at (−6, 1) and child 14 at (6, 4).
        Transform moves = New("birdMovePositions", null).transform;
        foreach (float y in new[] { -2f, 1f, 4f })
        {
            foreach (float x in new[] { -6f, -3f, 0f, 3f, 6f })
            {
                New("MovePoint", moves).transform.position = new Vector3(x, y, 0);
            }
        }
    }
}
