/*
 * Base class for the test classes. The static constructor runs Program.Setup once and hooks
 * sceneLoaded, so that a test's builder runs whenever build index 1 loads. Each test's constructor
 * destroys every object and resets PlayerPrefs, time scale, platform, ad readiness and the game's
 * static singletons, so tests share no state. The helpers load scenes, step PlayerLoop.Frame, find
 * objects by name even when inactive, press buttons by invoking onClick, reach private fields by
 * reflection and capture console output. Test parallelization is off because all of this state is
 * static.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Config;
using Managers;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Runs the game's scenes as the example host builds them, and puts the static state back
// between tests.
public abstract class GameTest
{
    /// <summary>
    /// Set by OnGarden and cleared in each test's constructor, so a builder lasts for one test
    /// only.
    /// </summary>
    static Action onGarden;

    static GameTest()
    {
        Program.Setup();
        // Subscribed after Program.Setup, so this handler runs after any sceneLoaded handler that
        // Setup added.
        SceneManager.sceneLoaded += (scene, mode) => { if (scene.buildIndex == 1) onGarden?.Invoke(); };
    }

    protected GameTest()
    {
        // Every GameObject gets a Transform when it is built, so this reaches all of them,
        // including inactive ones and ones kept by DontDestroyOnLoad.
        foreach (var t in Object.FindObjectsOfType<Transform>(true)) Object.Destroy(t.gameObject);
        PlayerPrefs.DeleteAll();
        Time.timeScale = 1;
        Application.platform = RuntimePlatform.LinuxPlayer;
        Advertisement.ready = true;
        onGarden = null;
        PersistGameObject.persists.Clear();
        Actions.PlayerHands.Item = null;
        SetStatic(typeof(MonetizeLogic), "_inst", null);
        SetStatic(typeof(LowDeviceFeature), "_inst", null);
        SetStatic(typeof(PlayerStepsFeature), "_inst", null);
        SetStatic(typeof(Purchaser), "_isUnlockBought", -1);
        SetStatic(typeof(Difficulty), "_levelNum", -1);
        // Of GameInstaller's private static fields, persist managers have their context reset and
        // a StepmotherConfig goes back to SlowStepmother 1. The as cast skips every other field.
        foreach (var field in typeof(GameInstaller).GetFields(BindingFlags.Static | BindingFlags.NonPublic))
        {
            (field.GetValue(null) as IPersistManager)?.ResetContext();
            if (field.GetValue(null) is StepmotherConfig config) config.SlowStepmother = 1;
        }
    }

    /// <summary>
    /// A misspelt or renamed field gives null from GetField, and SetValue then throws a
    /// NullReferenceException.
    /// </summary>
    static void SetStatic(Type type, string name, object value) =>
        type.GetField(name, BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, value);

    // Objects that the test adds to the Garden scene when it loads, after the scene's own.
    protected static void OnGarden(Action build) => onGarden = build;

    protected static void Load(int scene) => SceneManager.LoadScene(scene);

    protected static void Frames(int count, float deltaTime = 0.1f)
    {
        for (; count > 0; count--) PlayerLoop.Frame(deltaTime);
    }

    /// <summary>
    /// Unlike GameObject.Find, this also finds inactive objects. It returns the first one created
    /// with that name and throws when there is none.
    /// </summary>
    protected static GameObject Find(string name) => Object.FindObjectsOfType<Transform>(true).First(t => t.name == name).gameObject;

    protected static T Get<T>() where T : Object => Object.FindObjectsOfType<T>(true).First();

    protected static Toggle Toggle(string name) => Find(name).GetComponent<Toggle>();

    protected static void Click(string name) => Find(name).GetComponent<Button>().onClick.Invoke();

    /// <summary>
    /// GetField with these flags finds private fields of the runtime type only, not private fields
    /// declared on its base classes.
    /// </summary>
    protected static object Field(object target, string name) =>
        target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);

    protected static void SetField(object target, string name, object value) =>
        target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);

    // What the game logs while the action runs.
    protected static string Log(Action action)
    {
        // Console.Out is put back in finally even when the action throws. Only text written
        // through Console is captured.
        var log = new StringWriter();
        var output = Console.Out;
        Console.SetOut(log);
        try { action(); }
        finally { Console.SetOut(output); }
        return log.ToString();
    }
}
