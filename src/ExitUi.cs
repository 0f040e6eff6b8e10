/*
 * Exit view that freezes game time while shown and restores it when hidden. It can return to build
 * index 0 after unfreezing time.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ExitUi :
    ViewItemBehaviour
{
    public static ExitUi inst;

    public override void OnReset()
    {
        inst = this;
    }

    public override void OnShow()
    {
        Time.timeScale = 0;
    }

    public override void OnHide()
    {
        Time.timeScale = 1;
    }

    public void GotoMainMenu()
    {
        // Time scale is global, so it must be reset before leaving, or scene 0 would start frozen.
        Time.timeScale = 1;
        SceneManager.LoadScene(0);
    }
}
