/*
 * Tests single game scripts built by hand on bare GameObjects, plus the preloader run from scene
 * 0. Each test sets the fields its script needs, steps frames through Frames and checks sounds,
 * texts, rotations and scene changes. Localized speech tests register their own terms and clips in
 * LocalizationManager.
 */
using System.Collections.Generic;
using System.Linq;
using I2.Loc;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// Jobs 13 to 15 and 19 to 25: footsteps, drops, the preloader and the smaller scripts.
public class GameplayTests : GameTest
{
    [Fact]
    public void FootstepsSoundTheFloorBelowAtWalkAndRunPace()
    {
        // The player stands 2 units above a unit box at the origin. The floor's tag picks the
        // sound group in lower case: "Grass" plays group "grass", and "Stairs" logs that no group
        // "stairs" exists.
        var floor = new GameObject("Floor") { tag = "Grass" };
        floor.AddComponent<BoxCollider>();
        var player = new GameObject("Player");
        player.transform.position = new Vector3(0, 2, 0);
        var steps = player.AddComponent<StepsImitation>();
        steps.playSound = player.AddComponent<PlaySound>();
        var source = steps.playSound.source = player.AddComponent<AudioSource>();
        var grass = new List<AudioClip> { new AudioClip(), new AudioClip() };
        steps.playSound.groups = new List<PlaySound.SoundGroup> { new PlaySound.SoundGroup { name = "grass", clips = grass } };
        // One frame lets Awake and Start run before any steps are counted.
        Frames(1);
        // Clears the clip before each 0.3 s frame and counts the frames in which a step set one.
        int Steps(int frames)
        {
            int count = 0;
            for (; frames > 0; frames--)
            {
                source.clip = null;
                Frames(1, 0.3f);
                if (source.clip != null) count++;
            }
            return count;
        }

        // With no pace set, nothing plays. At walk pace 2 of 4 frames (1.2 s) step; at run pace
        // all 4 do.
        Assert.Equal(0, Steps(2));
        steps.SetWalkDelay();
        Assert.Equal(2, Steps(4));
        steps.SetRunDelay();
        Assert.Equal(4, Steps(4));
        Assert.Contains(source.clip, grass);
        floor.tag = "Untagged";
        Assert.Equal(0, Steps(2));
        floor.tag = "Stairs";
        Assert.Contains("Warning: No sound group stairs", Log(() => Steps(1)));
        // At x = 3 the player is past the box, which spans -0.5 to 0.5, so there is no floor
        // below.
        player.transform.position = new Vector3(3, 2, 0);
        Assert.Equal(0, Steps(2));
        // After Stop, even grass right below gives no steps.
        steps.Stop();
        player.transform.position = new Vector3(0, 2, 0);
        floor.tag = "Grass";
        Assert.Equal(0, Steps(2));
    }

    [Fact]
    public void DropSoundPlaysOnFloorTagsOnly()
    {
        var drop = new GameObject("Cup").AddComponent<PlayOnDrop>();
        drop.source = drop.gameObject.AddComponent<AudioSource>();

        // SendMessage calls OnCollisionEnter at once, with no frame. The Table object keeps the
        // tag "Untagged".
        drop.gameObject.SendMessage("OnCollisionEnter", new Collision(new GameObject("Table")));
        Assert.False(drop.source.isPlaying);
        drop.gameObject.SendMessage("OnCollisionEnter", new Collision(new GameObject("Floor") { tag = "FloorB" }));
        Assert.True(drop.source.isPlaying);
    }

    [Fact]
    public void PreloaderLoadsTheNextSceneAndShowsItsProgress()
    {
        // Scene 0 holds the preloader. The loop stops in the frame where the active scene is no
        // longer 0, with at most 10 frames as a guard.
        Load(0);
        var preloader = Get<Preloader>();
        var shown = new List<string>();
        for (int i = 0; i < 10 && SceneManager.GetActiveScene().buildIndex == 0; i++)
        {
            Frames(1);
            shown.Add(preloader.txt.text);
        }

        // Five frames: empty text first, then progress in thirds rounded to whole percent, the
        // last reading taken in the frame Garden became active.
        Assert.Equal(new[] { "", "Loaded... 0%", "Loaded... 33%", "Loaded... 67%", "Loaded... 100%" }, shown);
        Assert.Equal(1, preloader.bar.fillAmount);
        Assert.Equal("Garden", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void SectorRotatorTurnsAtOnceBySpeedAndByTime()
    {
        var sector = new GameObject("Sector");
        var rect = sector.AddComponent<RectTransform>();
        sector.AddComponent<Image>().fillAmount = 0.25f;
        var rotator = sector.AddComponent<SectorRotator>();
        // At 90 degrees a second, one 0.25 s frame turns 22.5 of the 45 degrees to the target, and
        // the second frame reaches it.
        rotator.angleSpd = 90;
        // With rotTime 2, seven 0.25 s frames (1.75 s) fall short, and the eighth (2 s) arrives.
        rotator.rotTime = 2;
        var right = new Vector2(1, 0);
        var target = Quaternion.AngleAxis(-45, Vector3.forward);

        rotator.RotateTo(right);
        Assert.True(rect.rotation == target);

        rect.rotation = Quaternion.identity;
        rotator.RotateToBySpd(right);
        Frames(1, 0.25f);
        // Precision 1 compares the angle rounded to one decimal place.
        Assert.Equal(22.5f, Quaternion.Angle(rect.rotation, target), 1);
        Frames(1, 0.25f);
        Assert.True(rect.rotation == target);

        rect.rotation = Quaternion.identity;
        rotator.RotateToByTime(right);
        Frames(7, 0.25f);
        Assert.False(rect.rotation == target);
        Frames(1, 0.25f);
        Assert.True(rect.rotation == target);
    }

    [Fact]
    public void ComixEndJumpsToTheNamedScene()
    {
        // The name is looked up in the host's scene list, where Garden has build index 1.
        new GameObject("End").AddComponent<ShowComixEnd>().JumpToScene("Garden");

        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void FpsCounterShowsTheFramesOfEachUnscaledSecond()
    {
        var fps = new GameObject("Fps").AddComponent<ShowFPS>();
        fps.text = fps.gameObject.AddComponent<Text>();
        // Scaled time stands still, so only unscaled time advances: 0.3 s per frame, 1.5 s over
        // five frames. The fourth frame, at 1.2 s, is the first past one second.
        Time.timeScale = 0;

        Frames(5, 0.3f);

        Assert.Equal("fps: 4", fps.text.text);
    }

    /// <summary>
    /// One event whose phrases each hold a single term as their only variant.
    /// </summary>
    static StMotherSpeach Speech(string eventName, params string[] terms)
    {
        var speech = new GameObject("Speaker").AddComponent<StMotherSpeach>();
        speech.auSrc = speech.gameObject.AddComponent<AudioSource>();
        var phrases = terms.Select(t => new StMotherSpeach.Phrase { variants = new List<string> { t } }).ToList();
        speech.eventSpeachList = new List<StMotherSpeach.EventSpeach> { new StMotherSpeach.EventSpeach { name = eventName, phrasesList = phrases } };
        return speech;
    }

    /// <summary>
    /// English and Russian translations are "term.en" and "term.ru". The clips carry those names,
    /// so a played clip shows which language was used.
    /// </summary>
    static void Term(string term, bool withClips)
    {
        LocalizationManager.terms[term] = new Dictionary<string, string> { { "English", term + ".en" }, { "Russian", term + ".ru" } };
        if (!withClips) return;
        LocalizationManager.assets[term + ".en"] = new AudioClip { name = term + ".en" };
        LocalizationManager.assets[term + ".ru"] = new AudioClip { name = term + ".ru" };
    }

    [Fact]
    public void SpeechPlaysTheLanguagesClipOfAPhraseNeverTwiceInARow()
    {
        for (int i = 0; i < 3; i++) Term("patrol" + i, true);
        var speech = Speech("patrol", "patrol0", "patrol1", "patrol2");

        var played = new List<string>();
        // 30 picks from 3 phrases: the first three must differ, and no pick may repeat the one
        // before it.
        for (int i = 0; i < 30; i++)
        {
            speech.Patrol();
            played.Add(speech.auSrc.clip.name);
        }
        // French has no translation, so the English clip is played.
        LocalizationManager.CurrentLanguage = "French";
        speech.Patrol();
        Assert.EndsWith(".en", speech.auSrc.clip.name);
        LocalizationManager.CurrentLanguage = "Russian";
        speech.Patrol();
        // CurrentLanguage is static and the base constructor does not reset it, so the test puts
        // English back itself.
        LocalizationManager.CurrentLanguage = "English";

        Assert.Equal(3, played.Take(3).Distinct().Count());
        Assert.All(played, p => Assert.EndsWith(".en", p));
        // Skip(1) zipped with the full list pairs each clip with the one played before it.
        Assert.All(played.Skip(1).Zip(played), p => Assert.NotEqual(p.First, p.Second));
        Assert.EndsWith(".ru", speech.auSrc.clip.name);
        Assert.True(speech.auSrc.isPlaying);
        speech.SetVolumeByBarier(0.3f);
        Assert.Equal(0.3f, speech.auSrc.volume);
    }

    [Fact]
    public void SpeechLogsAnUnknownEventAMissingTermAndAMissingClip()
    {
        // "seen" has translations but no clips, and "unknown" is not registered at all. The
        // "killing" event has no patrol entry.
        Term("seen", false);

        Assert.Contains("Warning: No patrol", Log(Speech("killing", "unknown").Patrol));
        Assert.Contains("Error: Cant localize term unknown", Log(Speech("killing", "unknown").Killing));
        Assert.Contains("Error: No CLIP!", Log(Speech("visibility", "seen").Visibility));
    }

    [Fact]
    public void BoxEdgeIsTheScaledPointAndSizeInTheWorld()
    {
        var box = new GameObject("Box");
        box.transform.position = new Vector3(1, 2, 3);
        box.transform.localScale = new Vector3(2, 2, 2);
        var edge = box.AddComponent<TestBoxEdge>();
        edge.box = box.AddComponent<BoxCollider>();
        edge.cross = new Vector3(1, -1, 0);

        // (2, 1, 3) matches the position (1, 2, 3) plus cross times half the unit size, (0.5,
        // -0.5, 0), scaled by 2.
        Assert.Contains("(2.0, 2.0, 2.0)", Log(() => Frames(1)));
        Assert.Equal(new Vector3(2, 1, 3), JackUtils.GetBoxEdge_inWorld(edge.box, edge.cross));
    }

    [Fact]
    public void TextCounterSetsItsOwnTextWhenNoneIsSet()
    {
        var counter = new GameObject("Counter").AddComponent<TextCounter>();
        var text = counter.gameObject.AddComponent<Text>();

        // No frame has run, so SetValue has to find the Text that was added after the counter.
        counter.SetValue("7");

        Assert.Equal("7", text.text);
    }

    [Fact]
    public void TransferTargetFallsBackToItsOwnObject()
    {
        var transfer = new GameObject("Shelf").AddComponent<TransferTo>();
        Assert.Same(transfer.gameObject, transfer.GetTransferObject());

        transfer.transferTo = new GameObject("Table");
        Assert.Same(transfer.transferTo, transfer.GetTransferObject());
    }
}
