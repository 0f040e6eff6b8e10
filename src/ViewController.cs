/*
 * Owns serialized Views and registers them by `viewName` in a static dictionary shared by every
 * controller, so any code can show an item with a "view/item" path. Awake resets each view's items
 * and registers the view. Start shows each view's default item. OnDestroy unregisters a view only
 * if the registered entry is that same instance.
 */
using System.Collections.Generic;
using UnityEngine;

public class ViewController : MonoBehaviour
{
    public View[] views;

    /// <summary>
    /// Static, so it outlives a single controller. The first view to register a name keeps it, and
    /// views with an empty name are never registered.
    /// </summary>
    protected static SortedDictionary<string, View> all = 
        new SortedDictionary<string, View>();

    public void RegistrateViewInAll(View v)
    {
        if (v.viewName != "" && !all.ContainsKey(v.viewName))
        {
            all.Add(v.viewName, v);
		}
	}
		
	/// <summary>
	/// The identity check keeps a view registered under the same name by another controller from
	/// being removed.
	/// </summary>
	public void DeleteViewFromAll(View v)
    {
        if (v.viewName != "" &&
            all.ContainsKey(v.viewName) &&
            all[v.viewName] == v)
        {
            all.Remove(v.viewName);
		}
	}

	/// <summary>
	/// Calls OnReset on each behaviour, then deactivates the item without the OnHide hooks or
	/// events. Unlike ViewItem, this requires every `gameObj` to be non-null.
	/// </summary>
	public void ResetView(View v)
    {
        foreach (var i in v.items)
        {
            var behs = i.gameObj.GetComponents<ViewItemBehaviour>();
            foreach (var b in behs)
            {
                b.OnReset();
            }
            JackUtils.ControllActive(i.gameObj, false, null);
        }
    }

    public static View GetById(string id)
    {
        if (all.ContainsKey(id))
        {
            return all[id];
        }
        else
        {
            return null;
        }
    }

    /// <summary>
    /// An instance method that inspector UnityEvents can target, forwarding to the static version.
    /// </summary>
    public void ShowViewItem2(string path)
    {
        ShowViewItem(path);
    }

    /// <summary>
    /// Example: "Menu/Settings" shows item "Settings" of view "Menu"; "Menu" alone or "a/b/c" only
    /// logs an error.
    /// </summary>
    public static void ShowViewItem(string path)
    {
        var s = path.Split('/');
        if (s.Length == 2)
        {
            if (all.ContainsKey(s[0]))
            {
                all[s[0]].ShowViewItem(s[1]);
            }
            else
            {
                Debug.LogError("View with name '" + s[0] + "' was not finded!");
            }
        }
        else
        {
            Debug.LogError("Path must contains a 2 parts only! Parts must be separated by '/'");
        }
    }

	protected virtual void Awake()
    {
        foreach (var i in views)
        {
            ResetView(i);
            RegistrateViewInAll(i);
        }
	}

	protected virtual void Start()
    {
        foreach (var i in views)
        {
            if (i.deffItemName != "")
            {
                i.ShowViewItem(i.deffItemName);
            }
        }
	}

	

	protected virtual void OnDestroy()
    {
        foreach (var i in views)
        {
            DeleteViewFromAll(i);
        }
	}
}
