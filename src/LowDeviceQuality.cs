/*
 * Sets Unity's quality level to 0 while the low-device flag is on and to 1 while it is off,
 * listening from Start until destroyed.
 */
using UnityEngine;

public class LowDeviceQuality : MonoBehaviour
    , ILDConfirmable
{
    public void ConfrimValueChanged(bool value)
    {
        if (value)
        {
            QualitySettings.SetQualityLevel(0, false);
        }
        else
        {
            QualitySettings.SetQualityLevel(1, false);
        }
    }

    private void Start()
    {
        LowDeviceFeature.inst.AddListener(this);
    }

    private void OnDestroy()
    {
        LowDeviceFeature.inst.RemListener(this);
    }
}
