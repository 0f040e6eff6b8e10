/*
 * Lazily created singleton that holds a persisted low-device on/off flag in PlayerPrefs and pushes
 * its changes to registered ILDConfirmable listeners. The stored int is cached in `_prefVal`,
 * where -1 means not yet read. Setting `value` notifies listeners only when it differs, and then
 * writes it. Each new listener receives the current value immediately in AddListener.
 */
using System.Collections.Generic;
using UnityEngine;

public class LowDeviceFeature
{
    private static LowDeviceFeature _inst;

    private List<ILDConfirmable> listeners;

    private const string prefName    = "LowDeviceFeature";
    /// <summary>
    /// -1 marks an unread cache; any stored int other than 1 reads as false.
    /// </summary>
    private int          _prefVal    = -1;

    private bool prefValue
    {
        get {
            if (_prefVal == -1)
            {
                _prefVal = PlayerPrefs.GetInt(prefName, 0);
            }
            return _prefVal == 1;
        }

        set {
            _prefVal = value ? 1 : 0;
            PlayerPrefs.SetInt(prefName, _prefVal);
        }
    }

    public bool value
    {
        get {
            return prefValue;
        }

        set {
            // Listeners are notified before the new value is stored, so reading `value` inside
            // ConfrimValueChanged still returns the old one.
            if(prefValue != value)
            {
                ConfirmAll(value);
            }

            prefValue = value;
        }
    }

    private LowDeviceFeature()
    {
        listeners = new List<ILDConfirmable>();
    }

    private void ConfirmAll(bool value)
    {
        foreach(var i in listeners)
        {
            i.ConfrimValueChanged(value);
        }
    }

    public void AddListener(ILDConfirmable lds)
    {
        listeners.Add(lds);
        // Duplicates are not rejected; a listener added twice is notified twice on each later
        // change.
        lds.ConfrimValueChanged(value);
    }

    public void RemListener(ILDConfirmable lds)
    {
        listeners.Remove(lds);
    }

    public static LowDeviceFeature inst
    {
        get {
            if(_inst == null)
            {
                _inst = new LowDeviceFeature();
            }

            return _inst;
        }
    }
}
