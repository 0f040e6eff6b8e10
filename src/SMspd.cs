/*
 * Toggle handler for a slow-stepmother option in the injected StepmotherConfig. Checked sets
 * SlowStepmother to 0.25 when on and to 1 when off. OnEnable syncs the toggle, so any value other
 * than exactly 1 shows as on.
 */
using UnityEngine;
using UnityEngine.UI;
using Zenject;
using Config;

public class SMspd : MonoBehaviour
{
    [Inject] StepmotherConfig _stepmotherConfig;

    float origStartSpd;
    float origPlInVisSpd;

    Toggle _toggle;
    Toggle toggle
    {
        get
        {
            if (_toggle == null)
            {
                _toggle = GetComponent<Toggle>();
            }
            return _toggle;
        }
    }

    public void Checked(bool isLow)
    {
        Debug.Log("isLow " + isLow);

        if (isLow)
        {
            _stepmotherConfig.SlowStepmother = 0.25f;
        }
        else
        {
            _stepmotherConfig.SlowStepmother = 1; 
        }
    }

    private void OnEnable()
    {
        toggle.isOn = _stepmotherConfig.SlowStepmother != 1;
    }
}
