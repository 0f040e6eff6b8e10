/*
 * Binds a UI Toggle to the low-device flag: Start copies the stored flag into the toggle, and
 * later toggle changes write back to LowDeviceFeature.
 */
using UnityEngine;
using UnityEngine.UI;

public class LowDeviceToggle : MonoBehaviour
{
    private Toggle _tg;
    /// <summary>
    /// The change listener is attached on first access, which Start triggers. If setting `isOn`
    /// changes the toggle, the listener writes back the stored value, which notifies no one because
    /// it is unchanged.
    /// </summary>
    public Toggle tg
    {
        get {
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
        LowDeviceFeature.inst.value = value;
    }

    private void Start()
    {
        tg.isOn = LowDeviceFeature.inst.value;
    }
}
