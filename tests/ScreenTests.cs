/*
 * Tests the screens by clicking buttons and by showing view items through "View/Item" paths, after
 * loading scene 1 and running one frame. They cover showing and hiding items, logged errors for
 * bad paths, the respawn video flow, restart, and the difficulty choice. They also cover pause and
 * exit and the game screen's joystick, music and hint icon. Several tests read global state
 * afterwards, such as Time.timeScale, PlayerPrefs, MonetizeLogic counters and GlobalVariables
 * flags.
 */
using Controllers;
using Misc;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// Jobs 1 to 5: screens, death, difficulty, exit and the in-game HUD.
public class ScreenTests : GameTest
{
    [Fact]
    public void ShowViewItemShowsOneItemOnceWithItsHooksAndEvents()
    {
        Load(1);
        Frames(1);
        int hidden = 0;
        // Counting onHide on the Empty item shows whether the item shown before Death gets hidden,
        // and how many times.
        ViewController.GetById("Over").GetItem("Empty").events.onHide.AddListener(() => hidden++);

        ViewController.ShowViewItem("Over/Death");
        // The second call with the same path must change nothing: Empty hides once and
        // MonetizeLogic counts one death.
        ViewController.ShowViewItem("Over/Death");

        Assert.True(Find("Death").activeSelf);
        Assert.False(Find("Empty").activeSelf);
        Assert.Equal(1, hidden);
        Assert.Equal(1, MonetizeLogic.inst.deathCount);
        Assert.True(Find("RespawnButton").activeSelf);
    }

    [Fact]
    public void BadPathsLogAndAnUnknownItemLeavesTheViewHidden()
    {
        Load(1);
        Frames(1);

        // The paths test three cases. "UI" has only one part, "Menu" is not a view, and "UI/Play"
        // names a real view with no such item. The assertions match the logged text exactly,
        // including its wording.
        Assert.Contains("Error: Path must contains a 2 parts", Log(() => ViewController.ShowViewItem("UI")));
        Assert.Contains("Error: View with name 'Menu' was not finded", Log(() => ViewController.ShowViewItem("Menu/Play")));
        Assert.Contains("Warning: Have no items with name 'Play'", Log(() => ViewController.ShowViewItem("UI/Play")));
        // After the unknown item is requested, MainMenu must still be hidden.
        Assert.False(Find("MainMenu").activeSelf);
    }

    [Fact]
    public void RespawnAsksForTheVideoWhoseRewardReturnsToTheGame()
    {
        Load(1);
        Frames(1);
        var stepmother = Find("Stepmother").transform;
        // The stepmother is moved off the origin and time is stopped, so the reward's effects can
        // be seen. It puts her back at Vector3.zero and sets timeScale back to 1.
        stepmother.position = new Vector3(4, 0, 2);
        Time.timeScale = 0;
        ViewController.ShowViewItem("Over/Death");

        Click("RespawnButton");
        Assert.True(Find("RespVideoAsk").activeSelf);
        Click("VideoButton");
        Frames(1);

        Assert.True(Find("Empty").activeSelf);
        Assert.Equal(Vector3.zero, stepmother.position);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void RestartCountsResetsTheFlagsAndReloadsTheGarden()
    {
        Load(1);
        Frames(1);
        // DeathUi is fetched before the restart. Assert.False(deathUi) then uses Unity's null
        // check on destroyed objects to confirm that the reload removed it.
        var deathUi = Get<DeathUi>();
        GlobalVariables.GameEnded = true;
        Time.timeScale = 0;

        Click("RestartButton");

        Assert.Equal(1, MonetizeLogic.inst.restartCount);
        Assert.False(GlobalVariables.GameEnded);
        Assert.True(GlobalVariables.GameJustStarted);
        Assert.Equal(1, Time.timeScale);
        Assert.Equal("Garden", SceneManager.GetActiveScene().name);
        Assert.False(deathUi);
    }

    [Fact]
    public void DifficultyScreenShowsTheStoredLevelAndBackStoresTheChosenOne()
    {
        // A stored value of 2 shows as HardToggle. Choosing Easy turns Hard off, and Back stores
        // 0, which Difficulty.Get turns into a motherSpd of 0.5.
        PlayerPrefs.SetInt("diffLvlNum", 2);
        Load(1);
        Frames(1);

        Click("DifficultyButton");
        Assert.True(Toggle("HardToggle").isOn);
        Toggle("EasyToggle").isOn = true;
        Assert.False(Toggle("HardToggle").isOn);
        Click("BackButton");

        Assert.True(Find("MainMenu").activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("diffLvlNum", 1));
        Assert.Equal(0.5f, Difficulty.Get().motherSpd);
    }

    [Fact]
    public void ExitPausesResumesAndGoesToTheFirstScene()
    {
        Load(1);
        Frames(1);
        Click("PlayButton");

        // Pause sets timeScale to 0 and Resume sets it back to 1. The main menu button must also
        // put it back to 1 before loading build index 0.
        Click("PauseButton");
        Assert.Equal(0, Time.timeScale);
        Click("ResumeButton");
        Assert.Equal(1, Time.timeScale);
        Click("PauseButton");
        Click("MainMenuButton");

        Assert.Equal(1, Time.timeScale);
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void GameScreenResetsTheJoystickSetsTheMusicAndAnimatesAPendingHint()
    {
        Load(1);
        Frames(1);
        var joystick = Get<MovingController>();
        // A nonzero joystick direction is set first, so the test can see the Play button reset it
        // to zero.
        joystick.direction = new Vector2(1, 0);

        Click("PlayButton");
        Assert.Equal(Vector2.zero, joystick.direction);
        // The Music animator's "state" integer holds the MusicMode value as an int.
        Assert.Equal((int)Music.MusicMode.Game, Music.inst.anim.GetInteger("state"));

        var hintGui = HintGui.inst;
        float animated = hintGui.iconWasAnimated;
        // After ten steps of 0.25 the pending hint icon has not been animated again, and after
        // thirteen it has. This places the interval between those two counts.
        Frames(10, 0.25f);
        Assert.Equal(animated, hintGui.iconWasAnimated);
        Frames(3, 0.25f);
        Assert.True(hintGui.iconWasAnimated > animated);

        // Clearing isNeedToShow on the first hint stops any further icon animation over the next
        // twenty steps.
        hintGui.hints[0].isNeedToShow = false;
        animated = hintGui.iconWasAnimated;
        Frames(20, 0.25f);
        Assert.Equal(animated, hintGui.iconWasAnimated);
    }
}
