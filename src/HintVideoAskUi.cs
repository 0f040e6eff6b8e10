/*
 * A view whose reset, show and hide hooks are all empty.
 */
using UnityEngine;

public class HintVideoAskUi :
    ViewItemBehaviour
{
    public override void OnReset()
    {
        
    }

    public override void OnShow()
    {
        
    }

    public override void OnHide()
    {
        
    }
}
