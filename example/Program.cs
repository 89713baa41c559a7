// The start: plays the engine's and the scene files' part for a short run of the game on the
// stand-in. It opens the menu, plays level one's pistol against a bean, pauses, and goes back to
// the menu, printing after each step what the scripts' objects show.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

static class Program
{
    /// <summary>
    /// The player and its camera go on this layer, and the pistol's Player mask is built from it: 1
    /// &lt;&lt; 8 gives 256, the bit for layer 8.
    /// </summary>
    const int PlayerLayer = 8;

    /// <summary>
    /// Each of these is assigned when its scene's builder runs; kills and pause stay null until
    /// level one has been built.
    /// </summary>
    static MenuScript menu;
    static LevelSelectButtons levels;
    static PauseMenu pause;
    static KillCounter kills;
    static GameObject bean;

    static void Main()
    {
        PlayerLoop.Reset();
        // Both scenes are added before the first LoadScene, which asks for one of them by name.
        SceneManager.AddScene("Menu", BuildMenu);
        SceneManager.AddScene("LevelOne", BuildLevelOne);

        SceneManager.LoadScene("Menu");
        // Each step is followed by a run of the loop before Report, so the step's effects have had
        // frames to act.
        PlayerLoop.Run(0.5f);
        Report("menu");

        menu.LevelOne();
        PlayerLoop.Run(0.5f);
        Report("level one button");

        // Up to 20 presses with 0.2 of run after each. The loop stops early once bean tests false,
        // as a destroyed object does.
        for (int shots = 0; bean && shots < 20; shots++)
        {
            Input.Press(KeyCode.Mouse0);
            PlayerLoop.Run(0.2f);
        }
        Report("pistol fired at the bean");

        Input.Press(KeyCode.Escape);
        PlayerLoop.Run(0.5f);
        Report("escape");

        pause.GoToMainMenu();
        PlayerLoop.Run(0.5f);
        Report("main menu button");
    }

    static void Report(string step)
    {
        // The active scene picks the line. kills is read only outside Menu, so the first report
        // never touches it while it is null, because it comes before level one has been built.
        string scene = SceneManager.GetActiveScene().name;
        if (scene == "Menu")
            Console.WriteLine($"{step}: scene Menu; menu shows {Shown(menu)}; level buttons {Shown(levels)}");
        else
            Console.WriteLine($"{step}: scene {scene}; bean {(bean ? "standing" : "gone")}; kill texts " +
                $"{kills.counterText.text} and {kills.counterText2.text}; paused {PauseMenu.isPaused}");
    }

    /// <summary>
    /// Joins, with spaces, the names of the script's public fields that hold a GameObject active in
    /// itself. With Loading switched off, for example, Loading is left out. A script with no such
    /// field gives an empty string.
    /// </summary>
    static string Shown(object script) => string.Join(" ", script.GetType().GetFields()
        .Where(f => f.GetValue(script) is GameObject g && g.activeSelf).Select(f => f.Name));

    /// <summary>Gives each object field of the script an object of its own, as the scene does.</summary>
    static T WithObjects<T>(T script)
    {
        // Only public fields declared exactly as GameObject are filled. Each new object is named
        // after its field and starts active. The same script is returned, so the call can wrap
        // AddComponent.
        foreach (var f in typeof(T).GetFields().Where(f => f.FieldType == typeof(GameObject)))
            f.SetValue(script, new GameObject(f.Name));
        return script;
    }

    static void BuildMenu()
    {
        new GameObject("Steam").AddComponent<SteamIntegration>();
        menu = WithObjects(new GameObject("MenuManager").AddComponent<MenuScript>());
        // WithObjects left Loading active, so it is switched off here and Shown leaves it out of
        // the menu report.
        menu.Loading.SetActive(false);
        levels = WithObjects(new GameObject("LevelSelect").AddComponent<LevelSelectButtons>());
        new GameObject("Mouse").AddComponent<MouseYes>();
    }

    static void BuildLevelOne()
    {
        var prefabs = new GameObject("Prefabs");
        // Prefabs is inactive, so ImpactEffect under it is not active in hierarchy, and Find and
        // FindObjectsOfType pass over it. Instantiate gives its clone no parent, so the clones
        // come out active.
        prefabs.SetActive(false);
        var impact = new GameObject("ImpactEffect");
        impact.transform.parent = prefabs.transform;

        var player = new GameObject("FirstPerson-AIO") { tag = "Player", layer = PlayerLayer };
        var cam = new GameObject("PlayerCamera") { tag = "MainCamera", layer = PlayerLayer };
        cam.transform.parent = player.transform;
        // The camera sits 1.6 up with no rotation, facing +z. The bean is placed at (0, 1.6, 10),
        // so a ray along the camera's forward meets it 10 units ahead.
        cam.transform.localPosition = new Vector3(0f, 1.6f, 0f);
        var pistol = cam.AddComponent<PistolScript>();
        pistol.fpsCam = cam.AddComponent<Camera>();
        pistol.impactEffect = impact;
        pistol.muzzleFlash = cam.AddComponent<ParticleSystem>();
        pistol.pistol = cam.AddComponent<Animator>();
        pistol.pewpewNoise = cam.AddComponent<AudioSource>();
        pistol.pewNoise = AudioClip.Create("pew", 22050, 1, 44100, false);
        pistol.Player = 1 << PlayerLayer;

        pause = new GameObject("PauseManager").AddComponent<PauseMenu>();
        pause.pauseMenu = new GameObject("PauseMenu");

        var health = new GameObject("HealthBar").AddComponent<HealthBar>();
        health.slider = health.gameObject.AddComponent<Slider>();
        // The health bar starts full: 100 of 100.
        health.slider.maxValue = 100f;
        health.slider.value = 100f;

        kills = new GameObject("KCO").AddComponent<KillCounter>();
        kills.counterText = new GameObject("KillText").AddComponent<Text>();
        kills.counterText2 = new GameObject("KillText2").AddComponent<Text>();
        kills.ding = kills.gameObject.AddComponent<AudioSource>();

        bean = new GameObject("Bean");
        bean.transform.position = new Vector3(0f, 1.6f, 10f);
        bean.AddComponent<CapsuleCollider>();
        var target = bean.AddComponent<Target>();
        PlayerLoop.SetField(target, "ObjectType", "InfBean");
        target.BeanPop = bean.AddComponent<AudioSource>();

        new GameObject("Unlocker").AddComponent<LevelUnlocker>().levelToUnlock = 2;
        new GameObject("GameStarted").AddComponent<SetGameStarted>();
    }
}
