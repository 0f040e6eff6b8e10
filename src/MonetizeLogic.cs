/*
 * Lazily created singleton that decides when Unity Ads interstitials play and when respawn or
 * hints need a video; all of this is skipped once the unlock is bought. Death and restart counts
 * are kept in PlayerPrefs and loaded on first read. Flags set by ConfirmAboutGameplay and
 * ConfirmAboutRewardInGameplay decide whether entering the menu starts a coroutine, on a caller's
 * MonoBehaviour, that waits for an ad and shows it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Advertisements;

public class MonetizeLogic
{
    public const int limitOfDeathsForInterstitial = 2;

    private static MonetizeLogic _inst;
    public static MonetizeLogic inst
    {
        get
        {
            if (_inst == null)
            {
                _inst = new MonetizeLogic();
            }
            return _inst;
        }
    }
    private MonetizeLogic() { }

    /// <summary>
    /// -1 means not yet read from PlayerPrefs.
    /// </summary>
    private int _deathCount = -1;
    public int deathCount
    {
        get
        {
            if (_deathCount == -1)
            {
                _deathCount = PlayerPrefs.GetInt("deathCount", 0);
            }
            return _deathCount;
        }
        set
        {
            _deathCount = value;
            PlayerPrefs.SetInt("deathCount", _deathCount);
        }
    }

    private int _restartCount = -1;
    public int restartCount
    {
        get
        {
            if (_restartCount == -1)
            {
                _restartCount = PlayerPrefs.GetInt("restartCount", 0);
            }
            return _restartCount;
        }
        set
        {
            _restartCount = value;
            PlayerPrefs.SetInt("restartCount", _restartCount);
        }
    }

    public bool IsNeedVideoForRespawn()
    {
        return !Purchaser.isUnlockBought;
    }
    public bool IsNeedVideoForHints()
    {
        return !Purchaser.isUnlockBought;
    }

    public void ShowInterstitialAfterExitToMainMenu(MonoBehaviour behaviour)
    {
        if (Purchaser.isUnlockBought == false && wasGameplay && !wasRewardInGameplay)
        {
            // Cleared before the coroutine starts, so entering the menu again without new gameplay
            // shows nothing.
            wasGameplay = false;
            behaviour.StartCoroutine(WaitForInterstitial());
        }
    }
    public void ShowInterstitialByDeathNumber()
    {
        if (Purchaser.isUnlockBought == false)
        {
            restartCount++;

            // Shows on restarts 3, 5, 7 and so on. For restart 4, (4 - 3) % 2 is 1, so it is
            // skipped. If no ad is ready, that turn is lost and is not retried.
            if (restartCount >= 3)
            {
                if ((restartCount - 3) % 2 == 0)
                {
                    if (Advertisement.IsReady())
                    {
                        Advertisement.Show();
                    }
                }
            }
        }
    }
    private IEnumerator WaitForInterstitial()
    {
        // Waits one frame, then polls every frame until an ad is ready, with no timeout.
        yield return null;
        while (!Advertisement.IsReady())
        {
            yield return null;
        }
        Advertisement.Show();
    }

    bool wasGameplay;
    bool wasRewardInGameplay;

    public void ConfirmAboutGameplay()
    {
        wasGameplay = true;
        // A new gameplay session clears any earlier reward mark.
        wasRewardInGameplay = false;
    }
    public void ConfirmAboutRewardInGameplay()
    {
        wasRewardInGameplay = true;
    }

    public void ConfirmAboutPlayerDeath()
    {
        deathCount++;
    }
}
