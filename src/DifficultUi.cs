/*
 * Difficulty picker view. On show it turns on the toggle at the saved level index. Closing through
 * the back plane saves the index of the first toggle that is on and returns to the main menu.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Zenject;
using Managers;

public class DifficultUi :
    ViewItemBehaviour
{
    [Inject] ButtonManager buttonManager;

    public List<Toggle> toggles;

    public override void OnShow()
    {
        base.OnShow();

        int num = Difficulty.levelNum;
        // Needs at least levelNum + 1 toggles; the default level 1 needs two.
        toggles[num].isOn = true;
    }

    public void OnClickBackPlane()
    {
        Difficulty.levelNum = GetLevel();
        ViewController.ShowViewItem("UI/MainMenu");
    }

    public void OnNotAskChanged(bool value)
    {
    }

    public int GetLevel()
    {
        // Stays -1 when no toggle is on. Otherwise the first toggle that is on sets the level.
        int level = -1;
        int i = 0;
        foreach (var item in toggles)
        {
            if (item.isOn)
            {
                level = i;
                break;
            }
            i++;
        }

        return level;
    }
}
