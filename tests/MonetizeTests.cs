/*
 * Tests ads and the unlock purchase, mostly on the Garden scene (build index 1). Most tests load
 * it, run one frame so that Awake and Start finish, then press buttons by name. They check which
 * view is active, what the game logs and what PlayerPrefs hold. The editor platform makes the
 * video reward instant, Advertisement.ready controls whether an ad is available, and the iPhone
 * platform allows restoring purchases.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

// Jobs 6, 7, 8 and 26: the rewarded video, interstitials, the unlock purchase and their rules.
public class MonetizeTests : GameTest
{
    [Fact]
    public void VideoRewardsAtOnceInTheEditorAndAFrameAfterTheAdInThePlayer()
    {
        Load(1);
        Frames(1);
        Application.platform = RuntimePlatform.LinuxEditor;
        ViewController.ShowViewItem("Over/RespVideoAsk");
        Click("VideoButton");
        // The Empty view being active means the reward was given.
        Assert.True(Find("Empty").activeSelf);

        Application.platform = RuntimePlatform.LinuxPlayer;
        ViewController.ShowViewItem("Over/RespVideoAsk");
        Assert.Contains("rewardedVideo shown", Log(() => Click("VideoButton")));
        // In the player the reward waits for the next frame after the ad is shown.
        Assert.False(Find("Empty").activeSelf);
        Frames(1);
        Assert.True(Find("Empty").activeSelf);
    }

    [Fact]
    public void VideoNotReadyShowsTheErrorTextThatFadesInHoldsAndEndsClear()
    {
        Load(1);
        Frames(1);
        Advertisement.ready = false;
        ViewController.ShowViewItem("Over/RespVideoAsk");
        var error = Find("VideoErrorText").GetComponent<Text>();
        Assert.False(error.gameObject.activeSelf);

        Click("VideoButton");
        Assert.True(error.gameObject.activeSelf);
        // Alpha is 0.5 after 0.25 s, full by 1.25 s and back to 0 by 3.25 s, and no reward view
        // ever opens.
        Frames(1, 0.25f);
        Assert.Equal(0.5f, error.color.a, 3);
        Frames(4, 0.25f);
        Assert.Equal(1, error.color.a);
        Frames(8, 0.25f);
        Assert.Equal(0, error.color.a);
        Assert.False(Find("Empty").activeSelf);
    }

    [Fact]
    public void RestartsShowAnInterstitialOnTheThirdAndFifthUntilUnlocked()
    {
        Load(1);
        Frames(1);
        var shown = new bool[7];
        // Seven restarts, with the unlock bought before the sixth: the 3rd and 5th show an
        // interstitial, and the 7th does not because of the unlock.
        for (int i = 0; i < 7; i++)
        {
            if (i == 5) Purchaser.isUnlockBought = true;
            shown[i] = Log(() => Click("RestartButton")).Contains("interstitial");
            // One frame after each click lets the restart finish before the next one.
            Frames(1);
        }
        Assert.Equal(new[] { false, false, true, false, true, false, false }, shown);
    }

    [Fact]
    public void MenuShowsAnInterstitialAfterGameplayWithoutAReward()
    {
        Load(1);
        Frames(1);
        Click("PlayButton");
        Click("PauseButton");
        Click("MainMenuButton");
        // Ten frames give the menu time to show the interstitial after play that earned no reward.
        Assert.Contains("interstitial", Log(() => Frames(10)));

        Click("PlayButton");
        Application.platform = RuntimePlatform.LinuxEditor;
        // In the editor the video rewards at once, so the next menu visit shows no interstitial.
        Click("VideoButton");
        Click("PauseButton");
        Click("MainMenuButton");
        Assert.DoesNotContain("interstitial", Log(() => Frames(10)));
    }

    [Fact]
    public void UnlockIsBoughtOnlyByAProcessedPurchaseAndHidesTheMenuButtons()
    {
        Load(1);
        string log = Log(() =>
        {
            Frames(1);
            Click("UnlockButton");
            Click("RestoreButton");
        });
        // On the Linux player the purchase fails and restore is not supported.
        Assert.Contains("OnPurchaseFailed: FAIL", log);
        Assert.Contains("RestorePurchases FAIL. Not supported", log);
        Assert.False(Purchaser.isUnlockBought);

        Application.platform = RuntimePlatform.IPhonePlayer;
        Assert.Contains("RestorePurchases continuing: True", Log(() => Click("RestoreButton")));
        // Six frames let the menu refresh. Restore stays visible while nothing is bought.
        Frames(6);
        Assert.True(Find("RestoreButton").activeSelf);
        Assert.False(Find("ExitGameButton").activeSelf);

        var other = new Product(new ProductDefinition("other", ProductType.Consumable));
        // Only the unlock product completes a purchase; any other id stays Pending.
        Assert.Equal(PurchaseProcessingResult.Pending, Purchaser.inst.ProcessPurchase(new PurchaseEventArgs(other)));
        var unlock = new Product(new ProductDefinition(Purchaser.kUnlock, ProductType.NonConsumable));
        Assert.Equal(PurchaseProcessingResult.Complete, Purchaser.inst.ProcessPurchase(new PurchaseEventArgs(unlock)));
        Frames(6);
        Assert.False(Find("UnlockButton").activeSelf);
        Assert.False(Find("RestoreButton").activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("isUnlockBought", 0));
    }

    [Fact]
    public void VideoIsNeededForRespawnAndHintsUntilUnlockedAndDeathsAreCounted()
    {
        // The stored count goes from 4 to 5 deaths. At that count both respawn and hints need a
        // video until the unlock is bought.
        PlayerPrefs.SetInt("deathCount", 4);
        MonetizeLogic.inst.ConfirmAboutPlayerDeath();
        Assert.Equal(5, PlayerPrefs.GetInt("deathCount", 0));
        Assert.True(MonetizeLogic.inst.IsNeedVideoForRespawn());
        Assert.True(MonetizeLogic.inst.IsNeedVideoForHints());

        Purchaser.isUnlockBought = true;
        Assert.False(MonetizeLogic.inst.IsNeedVideoForRespawn());
        Assert.False(MonetizeLogic.inst.IsNeedVideoForHints());
        Load(1);
        Frames(1);
        ViewController.ShowViewItem("Over/Death");
        // Once unlocked, respawn goes straight to the Empty view with no video.
        Click("RespawnButton");
        Assert.True(Find("Empty").activeSelf);
    }
}
