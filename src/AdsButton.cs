/*
 * Shows a rewarded ad for `placementId` when the button is pressed, and fires `onRewardEvent` only
 * when the player finishes watching it. On the editor platforms no ad is shown and the reward
 * fires at once. Start attaches ShowAd to the sibling Button only when `setOnClickToButton` is
 * set. The Unity Ads result callback sends Finished to a reward delayed by one frame, and sends
 * Skipped or Failed to `errorText`. That text then fades in, holds and fades out over three
 * seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

[RequireComponent (typeof (Button))]
public class AdsButton : MonoBehaviour
{
    /// <summary>
    /// Assigned only in Start and only when `setOnClickToButton` is true; otherwise ShowAd must be
    /// wired up from elsewhere.
    /// </summary>
    Button m_Button;
    public Text errorText;

    public string placementId = "rewardedVideo";
    public bool setOnClickToButton = true;
    public bool confirmLikeGameplayReward = true;
    public UnityEngine.Events.UnityEvent onRewardEvent = new UnityEngine.Events.UnityEvent();

    void Start()
    {
        if (setOnClickToButton)
        {
            m_Button = GetComponent<Button>();
            if (m_Button)
            {
                m_Button.onClick.AddListener(ShowAd);
            }
        }
    }


    /// <summary>
    /// Waits one frame before invoking `onRewardEvent`, so listeners run from a coroutine step on
    /// the next frame rather than inside the ad result callback.
    /// </summary>
    System.Collections.IEnumerator LateRun()
    {
        yield return null;
        onRewardEvent.Invoke();
    }

    public void ShowAd()
    {
        switch (Application.platform)
        {
            case RuntimePlatform.WindowsEditor:
            case RuntimePlatform.LinuxEditor:
            case RuntimePlatform.OSXEditor:
                // Editor path: the reward is invoked synchronously, with no ad and no result
                // callback.
                onRewardEvent.Invoke();
                if(confirmLikeGameplayReward)
                {
                    MonetizeLogic.inst.ConfirmAboutRewardInGameplay();
                }
                break;

            default:
                // When the placement is not ready, only the error text is shown and nothing else
                // is called.
                if (Advertisement.IsReady(placementId))
                {
                    HideErrorText();

                    var options = new ShowOptions
                    {
                        resultCallback = HandleShowResult
                    };

                    Advertisement.Show(placementId, options);

                    // Runs right after Show is requested and before HandleShowResult reports the
                    // outcome, so it happens even if the ad is later skipped or fails.
                    if (confirmLikeGameplayReward)
                    {
                        MonetizeLogic.inst.ConfirmAboutRewardInGameplay();
                    }
                }
                else
                    ShowErrorText();
                break;
        }
    }

    void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                StartCoroutine(LateRun());
                break;
            case ShowResult.Skipped:
                ShowErrorText();
                break;
            case ShowResult.Failed:
                ShowErrorText();
                break;
        }
    }

    void ShowErrorText()
    {
        var o = errorText == null ? null : errorText.gameObject;
        if (o)
        {
            if (!o.activeSelf)
            {
                o.SetActive(true);
            }
            // Stopping by name first restarts the fade from zero alpha if the error is shown again
            // mid-fade; this needs the string form of StartCoroutine.
            StopCoroutine("ErrorShowAnim");
            StartCoroutine("ErrorShowAnim");
        }
    }

    void HideErrorText()
    {
        var o = errorText == null ? null : errorText.gameObject;
        if (o)
            if (o.activeSelf)
                o.SetActive(false);
    }

    /// <summary>
    /// Worked alpha values relative to the start: 0.25 s gives 0.5, from 0.5 s to 2.75 s it is 1,
    /// 2.875 s gives 0.5, and after 3 s it is forced to 0. The object stays active at zero alpha.
    /// </summary>
    System.Collections.IEnumerator ErrorShowAnim()
    {
        float showStart = Time.time;
        float cA = 0.0f;

        while (Time.time < showStart + 3)
        {
            // As tested by JackUtils.ValueInRange, `increase` covers the first half second and
            // `decrease` the last quarter second of the three-second window.
            bool increase = JackUtils.ValueInRange(Time.time, showStart, showStart + 0.5f);
            bool decrease = JackUtils.ValueInRange(Time.time, showStart + 3 - 0.25f, showStart + 3);

            if (increase)
            {
                cA = Mathf.Lerp(0.0f, 1.0f, (Time.time - showStart) / 0.5f);
            }
            else if (decrease)
            {
                cA = Mathf.Lerp(1.0f, 0.0f, (Time.time - (showStart + 3 - 0.25f)) / 0.25f);
            }
            else
            {
                cA = 1.0f;
            }

            errorText.color = new Color(errorText.color.r, errorText.color.g, errorText.color.b, cA);

            yield return null;
        }

        // The last loop frame can leave alpha slightly above zero, so it is cleared explicitly.
        cA = 0.0f;
        errorText.color = new Color(errorText.color.r, errorText.color.g, errorText.color.b, cA);
    }
	
	/// <summary>
	/// The error text is hidden on every enable, so a message left over from an earlier showing
	/// does not reappear.
	/// </summary>
	private void OnEnable()
	{
		HideErrorText();
	}
}
