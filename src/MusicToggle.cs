/*
 * Binds a UI Toggle to Music.inst.isEnabled. Start copies the stored setting into the toggle, and
 * the first tg access subscribes OnValueChanged so later changes are saved.
 */
using UnityEngine;
using UnityEngine.UI;

public class MusicToggle : MonoBehaviour
{
    Toggle _tg;
    public Toggle tg
    {
        get
        {
            if (_tg == null)
            {
                _tg = GetComponent<Toggle>();
                if (_tg != null)
                {
                    _tg.onValueChanged.AddListener(OnValueChanged);
                }
            }
            return _tg;
        }
    }

    public void OnValueChanged(bool value)
    {
        Music.inst.isEnabled = value;
    }

    private void Start()
    {
        // The tg getter adds the listener before isOn is set, so if the toggle starts with a
        // different value, this assignment fires OnValueChanged and saves the same value back.
        tg.isOn = Music.inst.isEnabled;
    }
}
