/*
 * Checks that each settings toggle shows its stored PlayerPrefs value when scene 1 loads, applies
 * its effect when flipped, and writes the new value back. The keys used are LowDeviceFeature,
 * MusicIsOn and PlayerStepsFeature. The slow stepmother toggle is checked through a config object
 * instead. Another test confirms that one Music object survives repeated loads.
 */
using System.Linq;
using Config;
using UnityEngine;
using Xunit;

// Jobs 9, 10, 11, 12 and 16: the settings toggles and the persistent music object.
public class SettingsTests : GameTest
{
    [Fact]
    public void LowDeviceModeStartsStoredAndSwitchesQualityCamerasAndObjects()
    {
        // A stored 1 starts the scene in low device mode. That means quality level 0, a VertexLit
        // camera, real shadows off and flat shadows on.
        PlayerPrefs.SetInt("LowDeviceFeature", 1);
        Load(1);
        Frames(1);
        Assert.True(Toggle("LowDeviceToggle").isOn);
        Assert.Equal(0, QualitySettings.GetQualityLevel());
        Assert.Equal(RenderingPath.VertexLit, Get<Camera>().renderingPath);
        Assert.False(Find("Shadows").activeSelf);
        Assert.True(Find("FlatShadows").activeSelf);

        // Turning the mode off restores quality 1, the player's rendering path and real shadows,
        // and stores 0.
        Toggle("LowDeviceToggle").isOn = false;
        Assert.Equal(1, QualitySettings.GetQualityLevel());
        Assert.Equal(RenderingPath.UsePlayerSettings, Get<Camera>().renderingPath);
        Assert.True(Find("Shadows").activeSelf);
        Assert.False(Find("FlatShadows").activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("LowDeviceFeature", 1));

        // Assigning false again while the mode is already off leaves a quality level of 3, set by
        // hand, unchanged.
        QualitySettings.SetQualityLevel(3, false);
        LowDeviceFeature.inst.value = false;
        Assert.Equal(3, QualitySettings.GetQualityLevel());
    }

    [Fact]
    public void MusicToggleStartsStoredAndSwitchesTheSources()
    {
        // A stored 0 starts the toggle off and the first music source disabled. Turning the toggle
        // on enables the source and stores 1.
        PlayerPrefs.SetInt("MusicIsOn", 0);
        Load(1);
        Frames(1);
        var source = Get<Music>().sources[0];
        Assert.False(Toggle("MusicToggle").isOn);
        Assert.False(source.enabled);

        Toggle("MusicToggle").isOn = true;
        Assert.True(source.enabled);
        Assert.Equal(1, PlayerPrefs.GetInt("MusicIsOn", 0));
        // MusicMode.Gameover appears as 2 in the animator's "state" integer.
        Music.inst.SetMusic(Music.MusicMode.Gameover);
        Assert.Equal(2, Music.inst.anim.GetInteger("state"));
    }

    [Fact]
    public void PersistentMusicOutlivesSceneLoadsAndItsDuplicateIsDestroyed()
    {
        Load(1);
        Frames(1);
        // The reference is taken before the reload. FindObjectsOfType(true) also counts inactive
        // objects, so Single proves that only this first Music instance is left.
        var music = Get<Music>();

        Load(1);
        Frames(1);

        Assert.Same(music, Object.FindObjectsOfType<Music>(true).Single());
        Assert.Same(music, Music.inst);
        Assert.Same(music.gameObject, Find("Music"));
    }

    [Fact]
    public void PlayerStepsToggleStoresTheSetting()
    {
        Load(1);
        Frames(1);
        Assert.True(Toggle("PlayerStepsToggle").isOn);

        Toggle("PlayerStepsToggle").isOn = false;

        Assert.False(PlayerStepsFeature.inst.isEnabled);
        Assert.Equal(0, PlayerPrefs.GetInt("PlayerStepsFeature", 1));
    }

    [Fact]
    public void SlowStepmotherToggleSetsTheConfigThatItShowsWhenEnabled()
    {
        Load(1);
        Frames(1);
        // The config comes from a private field of SMspd. The toggle writes 0.25 when on and 1
        // when off, and after each reload the toggle shows that value.
        var config = (StepmotherConfig)Field(Get<SMspd>(), "_stepmotherConfig");

        Toggle("SlowStepmotherToggle").isOn = true;
        Assert.Equal(0.25f, config.SlowStepmother);
        Load(1);
        Frames(1);
        Assert.True(Toggle("SlowStepmotherToggle").isOn);

        Toggle("SlowStepmotherToggle").isOn = false;
        Assert.Equal(1, config.SlowStepmother);
        Load(1);
        Frames(1);
        Assert.False(Toggle("SlowStepmotherToggle").isOn);
    }
}
