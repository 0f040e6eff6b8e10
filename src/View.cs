/*
 * A View holds named ViewItems, and ShowViewItem shows the items with a given name while hiding
 * all others. A ViewItem switches its GameObject through JackUtils.ControllActive. On show, the
 * ViewItemBehaviour OnShow hooks and the onShow event run only when ControllActive invokes the
 * callback it is given. On hide, the OnHide hooks and the onHide event run only if the object was
 * active.
 */
using UnityEngine;
using UnityEngine.Events;

[System.Serializable]
public class ViewItemEvents
{
    public UnityEvent onShow = new UnityEvent();
    public UnityEvent onHide = new UnityEvent();
}

[System.Serializable]
public class ViewItem
{
    public string     name;
    public GameObject gameObj;

    public ViewItemEvents events;

    private Animator anim;

    private void Init()
    {
        if(!anim)
        {
            if(gameObj)
            {
                anim = gameObj.GetComponent<Animator>();
            }
        }
    }

    public void Show()
    {
        Init();

        if(gameObj)
        {
            // Stays false unless ControllActive invokes the `fun` callback; in that case no
            // behaviour hooks or onShow listeners run.
            bool needOnShow = false;

            JackUtils.ControllActive(
                gameObj, true,
                fun: () => { needOnShow = true; });

            if(needOnShow)
            {
                var behs = gameObj.GetComponents<ViewItemBehaviour>();
                if (behs != null)
                {
                    foreach (var i in behs)
                    {
                        i.OnShow();
                    }
                }

                events.onShow.Invoke();
            }
        }
    }

    public void Hide()
    {
        Init();

        if (gameObj)
        {
            // Hide hooks run before deactivation, so behaviours still see their object active.
            if (gameObj.activeSelf)
            {
                var behs = gameObj.GetComponents<ViewItemBehaviour>();
                if (behs != null)
                {
                    foreach (var b in behs)
                    {
                        b.OnHide();
                    }
                }

                events.onHide.Invoke();
            }

            JackUtils.ControllActive(gameObj, false, null);
        }
    }
}

[System.Serializable]
public class View
{
    public string viewName   = "";

    public string deffItemName;
    public ViewItem[] items;

    protected bool isBusy      = false;
    protected ViewItem curr    = null;

    /// <summary>
    /// Returns the first item whose name matches, or null.
    /// </summary>
    public ViewItem GetItem(string name)
    {
        foreach (var i in items)
        {
            if (i.name == name)
            {
                return i;
            }
        }

        return null;
    }


    public void ShowViewItem(string name)
    {
        // Every other item is hidden first, so their OnHide hooks run before the new item's
        // OnShow.
        foreach(var i in items)
        {
            if(i.name != name)
            {
                i.Hide();
            }
		}
		bool noItems = true;
        // If several items share the name, each is shown and `curr` ends on the last of them.
        foreach (var i in items)
        {
            if (i.name == name)
            {
				noItems = false;
				i.Show();
                curr = i;
			}
        }
		
        if (noItems)
        {
            Debug.LogWarning("Have no items with name '" + name + "'");
        }
	}
}
