// The example plays the engine's part: the build list, each scene's objects as the editor's scene
// holds them, frames, and the player's clicks read from standard input. No game logic lives here.
using System;
using Object = UnityEngine.Object;
using System.Collections.Generic;
using System.Linq;
using Controllers;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Zenject;

/// <summary>
/// Reads commands from standard input and runs them. Setup registers the two build scenes and a
/// sceneLoaded handler that builds each scene's objects. Main then loads scene 0 and handles one
/// command per line until input ends or "quit" is read. Preferences are saved at the end.
/// </summary>
public static class Program
{
    // The stand-in has no hierarchy: a child is shown while it and its parent are active.
    static readonly Dictionary<GameObject, GameObject> parents = new Dictionary<GameObject, GameObject>();

    public static void Main()
    {
        // Setup runs before LoadScene so that the scene list holds index 0 and the handler is
        // already subscribed when the first scene loads.
        Setup();
        SceneManager.LoadScene(0);
        string line;
        while ((line = Console.ReadLine()) != null && line != "quit")
        {
            // Splitting into at most two parts keeps any spaces in the argument, so "show
            // UI/InGame" gives the command show and the argument "UI/InGame".
            var words = line.Split(' ', 2);
            // A command typed with no argument gets an empty string as its argument.
            string arg = words.Length > 1 ? words[1] : "";
            switch (words[0])
            {
                case "show": ViewController.ShowViewItem(arg); break;
                case "click": Click(arg); break;
                // Each step hands 1/30 of a second to PlayerLoop.Frame, so "frames 30" runs thirty
                // steps that add up to one second.
                case "frames": for (int i = int.Parse(arg); i > 0; i--) PlayerLoop.Frame(1 / 30f); break;
                case "look": Look(); break;
                default: Console.WriteLine("commands: show View/Item, click Name, frames N, look, quit"); break;
            }
        }
        // Preferences reach the file only here, after a "quit" or the end of input.
        PlayerPrefs.Save();
    }

    public static void Setup()
    {
        SceneManager.scenesInBuild.AddRange(new[] { "Preloader", "Garden" });
        SceneManager.sceneLoaded += (scene, mode) =>
        {
            // Objects from the previous scene are dropped from the map before the new scene's
            // objects are built; index 0 builds the preloader and any other index builds the
            // garden.
            parents.Clear();
            if (scene.buildIndex == 0) Preloader(); else Garden();
        };
    }

    /// <summary>
    /// Walks up the parents map: an object counts as shown only if it and every ancestor are
    /// active, so an active button under an inactive parent is hidden.
    /// </summary>
    static bool Shown(GameObject o) => o.activeSelf && (!parents.TryGetValue(o, out var parent) || Shown(parent));

    static void Click(string name)
    {
        var o = GameObject.Find(name);
        // A missing or hidden object yields neither a toggle nor a button, so the click is refused
        // with a message.
        var toggle = o && Shown(o) ? o.GetComponent<Toggle>() : null;
        var button = o && Shown(o) ? o.GetComponent<Button>() : null;
        // A toggle of a group stays on when clicked again.
        if (toggle) toggle.isOn = !toggle.isOn || toggle.group;
        else if (button) button.onClick.Invoke();
        else Console.WriteLine("No shown button or toggle " + name);
    }

    static void Look()
    {
        Console.WriteLine("scene " + SceneManager.GetActiveScene().name + ":");
        // FindObjectsOfType(false) leaves out inactive objects, and Shown then drops those under
        // an inactive parent; each line shows the object's name, its text, and a [x] or [ ] mark
        // for toggles.
        foreach (var o in Object.FindObjectsOfType<Transform>(false).Select(t => t.gameObject).Where(Shown))
        {
            var text = o.GetComponent<Text>();
            var toggle = o.GetComponent<Toggle>();
            Console.WriteLine("  " + o.name + (text ? ": " + text.text : "") + (toggle ? (toggle.isOn ? " [x]" : " [ ]") : ""));
        }
    }

    static GameObject Obj(string name, GameObject parent = null)
    {
        var o = new GameObject(name);
        // Shown and Look take their visibility from this map; a null parent makes the object a
        // root.
        if (parent != null) parents[o] = parent;
        return o;
    }

    static T Add<T>(GameObject o) where T : Component, new() => o.AddComponent<T>();

    static Button Button(GameObject parent, string name, UnityAction onClick)
    {
        var button = Add<Button>(Obj(name, parent));
        // A null onClick adds no listener, so clicking such a button does nothing unless another
        // component adds one.
        if (onClick != null) button.onClick.AddListener(onClick);
        return button;
    }

    static Toggle Toggle(GameObject parent, string name) => Add<Toggle>(Obj(name, parent));

    static Text Text(GameObject parent, string name, string text)
    {
        var t = Add<Text>(Obj(name, parent));
        t.text = text;
        return t;
    }

    // The objects that the item's clip shows are wired to its onShow event.
    static ViewItem Item(string name, GameObject o, params GameObject[] shownByClip)
    {
        var item = new ViewItem { name = name, gameObj = o, events = new ViewItemEvents() };
        // The listener switches on every object given; if none are given, it does nothing.
        item.events.onShow.AddListener(() => Array.ForEach(shownByClip, c => c.SetActive(true)));
        return item;
    }

    static void Preloader()
    {
        // The preloader scene holds only this component plus its loading text and bar, both root
        // objects.
        var preloader = Add<Preloader>(Obj("Preloader"));
        preloader.txt = Text(null, "LoadingText", "");
        preloader.bar = Add<Image>(Obj("LoadingBar"));
    }

    static void Garden()
    {
        var context = Obj("SceneContext");
        var installer = Add<GameInstaller>(context);
        // The installer goes into the context's list; its two controller fields are filled further
        // down in this method.
        Add<SceneContext>(context).installers.Add(installer);

        var music = Obj("Music");
        Add<PersistGameObject>(music);
        // The single AudioSource sits on the same Music object as the Music component.
        Add<Music>(music).sources = new List<AudioSource> { Add<AudioSource>(music) };
        Add<Animator>(music);
        installer.stepmotherController = Add<StepmotherController>(Obj("Stepmother"));
        var animation = Obj("AnimationController");
        Add<Animator>(animation);
        installer.animationController = Add<AnimationController>(animation);
        var hintGui = Add<HintGui>(Obj("HintGui"));
        // The icon animator is on the HintGui object itself, and the hint list holds exactly one
        // Hint.
        hintGui.iconAnim = Add<Animator>(hintGui.gameObject);
        hintGui.hints = new List<Hint> { Add<Hint>(Obj("Hint")) };
        Add<LowDeviceQuality>(Obj("LowDeviceQuality"));
        var lowDevice = Add<LowDeviceSwitch>(Obj("LowDeviceSwitch"));
        // LowDeviceSwitch gets one camera, one object to disable (Shadows) and one to enable
        // (FlatShadows).
        lowDevice.cams = new List<Camera> { Add<Camera>(Obj("Camera")) };
        lowDevice.disableObjs = new List<GameObject> { Obj("Shadows") };
        lowDevice.enableObjs = new List<GameObject> { Obj("FlatShadows") };

        var views = Add<ViewController>(Obj("ViewController"));
        var menu = Obj("MainMenu");
        var purchases = Add<PurchaserManager>(menu);
        // The purchase buttons get no listener here; PurchaserManager only receives their objects.
        purchases.btnUnlock = Button(menu, "UnlockButton", null).gameObject;
        purchases.btnRestore = Button(menu, "RestoreButton", null).gameObject;
        purchases.btnAndroidExit = Button(menu, "ExitGameButton", null).gameObject;
        Add<MusicToggle>(Toggle(menu, "MusicToggle").gameObject);
        Add<LowDeviceToggle>(Toggle(menu, "LowDeviceToggle").gameObject);
        Add<PlayerStepsToggle>(Toggle(menu, "PlayerStepsToggle").gameObject);
        var slow = Toggle(menu, "SlowStepmotherToggle");
        // SMspd.Checked is called with each new value of the slow toggle.
        slow.onValueChanged.AddListener(Add<SMspd>(slow.gameObject).Checked);
        // Addresses take the form View/Item, matching the views built at the end of this method.
        Button(menu, "PlayButton", () => views.ShowViewItem2("UI/InGame"));
        Button(menu, "DifficultyButton", () => views.ShowViewItem2("UI/Difficult"));

        var difficult = Obj("Difficult");
        var difficultUi = Add<DifficultUi>(difficult);
        var group = Add<ToggleGroup>(difficult);
        difficultUi.toggles = new List<Toggle>();
        // Adds three toggles in Easy, Normal, Hard order, all in one ToggleGroup, and lists them
        // in DifficultUi.toggles in that same order.
        foreach (var level in new[] { "Easy", "Normal", "Hard" })
        {
            var toggle = Toggle(difficult, level + "Toggle");
            toggle.group = group;
            difficultUi.toggles.Add(toggle);
        }
        Button(difficult, "BackButton", difficultUi.OnClickBackPlane);

        var inGame = Obj("InGame");
        // Joystick is a child of InGame, so Shown hides it whenever InGame is inactive.
        Add<InGameUi>(inGame).movingController = Add<MovingController>(Obj("Joystick", inGame));
        Button(inGame, "PauseButton", () => views.ShowViewItem2("UI/Exit"));

        var exit = Obj("Exit");
        var exitUi = Add<ExitUi>(exit);
        Button(exit, "ResumeButton", () => views.ShowViewItem2("UI/InGame"));
        Button(exit, "MainMenuButton", exitUi.GotoMainMenu);

        var death = Obj("Death");
        var deathUi = Add<DeathUi>(death);
        // The game-over text and both death buttons are also passed to the Death item below, whose
        // onShow switches them on.
        deathUi.gameOverText = Text(death, "GameOverText", "Game over").gameObject;
        deathUi.respawn = Button(death, "RespawnButton", deathUi.OnClickRespawn).gameObject;
        deathUi.restart = Button(death, "RestartButton", deathUi.OnClickRestart).gameObject;
        var ask = Obj("RespVideoAsk");
        // The video button has no onClick listener; AdsButton is placed on the same object and
        // calls OnVideoSucces through onRewardEvent.
        var ads = Add<AdsButton>(Button(ask, "VideoButton", null).gameObject);
        ads.onRewardEvent.AddListener(deathUi.OnVideoSucces);
        ads.errorText = Text(ask, "VideoErrorText", "The video is not ready, try again later");

        // Builds two views, UI and Over, whose default items are MainMenu and Empty; an item is
        // addressed as View/Item, for example "Over/Death".
        views.views = new[]
        {
            new View { viewName = "UI", deffItemName = "MainMenu", items = new[] {
                Item("MainMenu", menu), Item("Difficult", difficult), Item("InGame", inGame), Item("Exit", exit) } },
            new View { viewName = "Over", deffItemName = "Empty", items = new[] {
                Item("Empty", Obj("Empty")), Item("Death", death, deathUi.gameOverText, deathUi.respawn, deathUi.restart),
                Item("RespVideoAsk", ask) } },
        };
    }
}
