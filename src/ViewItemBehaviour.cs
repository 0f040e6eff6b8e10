/*
 * Base class whose empty hooks View and ViewController call when the GameObject it sits on is
 * reset, shown or hidden.
 */
using UnityEngine;

public class ViewItemBehaviour : MonoBehaviour
{
    public virtual void OnReset()
    {
         
    }

    public virtual void OnShow()
    {
         
    }

    public virtual void OnHide()
    {
         
    }
}
