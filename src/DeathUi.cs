/*
 * Death screen view. On show it counts a player death and hides the game-over text and both
 * buttons. Respawn shows the Over/RespVideoAsk view while the unlock is not bought; otherwise it
 * goes straight to OnVideoSucces, which puts the stepmother back at her start position, returns
 * the animation controller to the game and shows the Over/Empty view. Restart feeds the
 * interstitial counter, resets the game flags and both persist contexts, restores time scale and
 * reloads the Garden scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Zenject;
using Managers;

public class DeathUi :
    ViewItemBehaviour
{
    public static DeathUi inst;

    [Inject] StepmotherController stepmotherCon;
    [Inject] Controllers.AnimationController animationController;

    [Inject(Id = "GlobalPersistManager")]
    private IPersistManager _globalPersistManager;
    [Inject(Id = "ScenePersistManager")]
    private IPersistManager _scenePersistManager;

    public Animator _cameraDieFadingEffectAnimator;

    public CanvasGroup redPlane;

    public GameObject gameOverText;
    public GameObject respawn;
    public GameObject restart;
    const string _sceneNameToReload = "Garden";

    public override void OnReset()
    {
        // OnReset publishes this instance as the static inst, so the most recently reset DeathUi
        // is the one other code reaches.
        inst = this;
    }

    public override void OnShow()
    {
        MonetizeLogic.inst.ConfirmAboutPlayerDeath();
        JackUtils.ControllActive(gameOverText, false);
        JackUtils.ControllActive(respawn, false);
        JackUtils.ControllActive(restart, false);
    }

    public override void OnHide()
    {
        
    }

    public void OnClickRespawn()
    {
        if (MonetizeLogic.inst.IsNeedVideoForRespawn())
        {
            ViewController.ShowViewItem("Over/RespVideoAsk");
        }
        else
        {
            OnVideoSucces();
        }
    }

    public void OnVideoSucces()
    {
        stepmotherCon.PutToStartPos();
        animationController.ReturnToGame();

        ViewController.ShowViewItem("Over/Empty");
    }

    public void OnClickRestart()
    {
        MonetizeLogic.inst.ShowInterstitialByDeathNumber();

        Misc.GlobalVariables.GameEnded = false;
        Misc.GlobalVariables.GameJustStarted = true;

        // Both the global and the scene persist contexts are reset before the scene load is
        // requested.
        _globalPersistManager.ResetContext();
        _scenePersistManager.ResetContext();

        // Time.timeScale is global, so a scale left at 0 would carry over into the reloaded scene.
        Time.timeScale = 1;

        SceneManager.LoadScene(_sceneNameToReload);
    }
}
