/*
 * Lazily created singleton holding the player-steps on/off setting. The setting is read from
 * PlayerPrefs on first use, defaulting to on, and is saved on every set.
 */
using UnityEngine;

public class PlayerStepsFeature
{
    private static PlayerStepsFeature _inst;
    public static PlayerStepsFeature inst
    {
        get
        {
            if (_inst == null)
            {
                _inst = new PlayerStepsFeature();
            }
            return _inst;
        }
    }
    private const string prefName = "PlayerStepsFeature";
    /// <summary>
    /// -1 means unread; 1 is on, and any other stored number reads as off.
    /// </summary>
    private int _isEnabled = -1;
    private PlayerStepsFeature() { }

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
            _isEnabled = value ? 1 : 0;
            PlayerPrefs.SetInt(prefName, _isEnabled);
        }
    }
}
