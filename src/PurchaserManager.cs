/*
 * Menu component that starts the purchasing setup, wires the unlock and restore buttons to
 * Purchaser, and asks MonetizeLogic for a post-exit interstitial. Every half second it updates
 * button visibility. The unlock button hides once the unlock is bought. The restore button shows
 * only on iPhone or macOS players and only before purchase. The exit button shows on every other
 * platform.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Purchasing;

public class PurchaserManager :
    MonoBehaviour
{
    float checkDelay = 0.5f;

    public GameObject btnRestore;
    public GameObject btnUnlock;
    public GameObject btnAndroidExit;

    float checkLast;

    void FixedUpdate()
    {
        float time = Time.unscaledTime;
        // checkLast starts at 0, so checks begin once unscaled time passes 0.5 s and then repeat
        // every half second.
        if (time > checkLast + checkDelay)
        {
            checkLast = time;
            CheckUnlock();
            CheckRestorePurchase();
            CheckAndroidExit();
        }
    }

    public void CheckUnlock()
    {
        bool value = !Purchaser.isUnlockBought;
        JackUtils.ControllActive(btnUnlock, value);
    }

    public void CheckRestorePurchase()
    {
        bool value = (Application.platform == RuntimePlatform.IPhonePlayer ||
            Application.platform == RuntimePlatform.OSXPlayer) && !Purchaser.isUnlockBought;
        JackUtils.ControllActive(btnRestore, value);
    }

    public void CheckAndroidExit()
    {
        bool value = !(Application.platform == RuntimePlatform.IPhonePlayer ||
            Application.platform == RuntimePlatform.OSXPlayer);
        JackUtils.ControllActive(btnAndroidExit, value);
    }

    void Start()
    {
        Purchaser.inst.Start();
        // Both objects need a Button component. The listeners call the Purchaser singleton.
        btnUnlock.GetComponent<Button>().onClick.AddListener(Purchaser.inst.BuyUnlock);
        btnRestore.GetComponent<Button>().onClick.AddListener(Purchaser.inst.RestorePurchases);
        // Passing this MonoBehaviour makes the ad-wait coroutine run on it, so the wait ends if
        // this object is destroyed.
        MonetizeLogic.inst.ShowInterstitialAfterExitToMainMenu(this);
    }
}
