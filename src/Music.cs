/*
 * Persistent music player. PersistGameObject calls OnPersistInit on the surviving copy, which
 * registers it as inst and applies the saved on/off setting to every listed AudioSource. isEnabled
 * reads PlayerPrefs lazily, defaulting to on; its setter applies the value, caches it and saves
 * it. SetMusic passes the mode's enum index to the Animator's "state" integer.
 */
using System.Collections.Generic;
using UnityEngine;

public class Music : MonoBehaviour, PersistGameObject.IPersistAwake
{
    public static Music inst;

    private const string prefName = "MusicIsOn";

    public List<AudioSource> sources;

    private Animator _anim;
    public Animator anim
    {
        get
        {
            if (_anim == null)
            {
                _anim = GetComponent<Animator>();
            }
            return _anim;
        }
    }

    public void OnPersistInit(PersistGameObject persist)
    {
        inst = this;
        ApplyEnabled(isEnabled);
    }

    /// <summary>
    /// -1 means unread; 1 is on and any other stored value reads as off.
    /// </summary>
    private int _isEnabled = -1;
    public bool isEnabled
    {
        get
        {
            if (_isEnabled == -1)
            {
                _isEnabled = PlayerPrefs.GetInt(prefName, 1);
            }
            return _isEnabled == 1;
        }
        set
        {
            ApplyEnabled(value);
            _isEnabled = value ? 1 : 0;
            PlayerPrefs.SetInt(prefName, _isEnabled);
        }
    }

    private void ApplyEnabled(bool value)
    {
        foreach (var item in sources)
        {
            JackUtils.ControllEnabled(item, value);
        }
    }

    public void SetMusic(MusicMode mode)
    {
        // Enum order sets the value the Animator receives: Menu 0, Game 1, Gameover 2.
        int num = (int)mode;
        anim.SetInteger("state", num);
    }

    public enum MusicMode
    {
        Menu,
        Game,
        Gameover
    }
}
