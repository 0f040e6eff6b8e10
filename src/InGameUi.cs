/*
 * In-game HUD view holding references to the gameplay controllers and buttons. Each show resets
 * the joystick and the hint icon status. Only the first show switches music to game mode and tells
 * MonetizeLogic that gameplay started, which makes a later return to the menu eligible for an
 * interstitial. While a hint is current, Update replays the hint icon's waiting animation at most
 * once every three seconds.
 */
using UnityEngine;
using Unity;
using Controllers;
using Controllers.Buttons;
using Unity.ActionObjects;

public class InGameUi :
    ViewItemBehaviour
{
    public static InGameUi inst;

    public InformingRingScript informingRing;
    public CameraRotateController camRotController;
    public MovingController movingController;
    public WalkingModeBtn walkingModeBtn;
    
    public DoorBtn doorBtn;
    public HidePlayerBtn hideBtn;
    public ShowPlayerBtn showBtn;
    public HidenCameraController hidenCamController;
    public PickUpBtn pickUpBtn;
    public DropBtn dropBtn;
    public ActionBtn actionBtn;
    public PauseBtn pauseBtn;

    /// <summary>
    /// Per-instance flag, so a new InGameUi in a reloaded scene runs the first-show steps again.
    /// </summary>
    bool first = true;

    public override void OnReset()
    {
        inst = this;
    }

    public override void OnShow()
    {
        movingController.ResetJoystick();

        if (first)
        {
            first = false;

            Music.inst.SetMusic(Music.MusicMode.Game);
            MonetizeLogic.inst.ConfirmAboutGameplay();
        }
        HintGui.inst.HintIconResetStatus();
    }

    private void Update()
    {
        float time = Time.time;

        if (HintGui.inst.currentHint != null)
        {
            // iconWasAnimated holds the last animation time. For example, if the icon was animated
            // at 10 s, it animates again on the first frame after 13 s.
            if (time > HintGui.inst.iconWasAnimated + 3)
            {
                HintGui.inst.iconWasAnimated = time;
                HintGui.inst.HintIconWaitAnim();
            }
        }
    }

    public override void OnHide()
    {
        
    }
}
