/*
 * Applies the low-device flag to a scene. While it is on, listed cameras use VertexLit rendering,
 * `disableObjs` are deactivated and `enableObjs` activated; while it is off, the reverse.
 * Registering in Start applies the current flag at once, and OnDestroy unregisters.
 */
using System.Collections.Generic;
using UnityEngine;

public class LowDeviceSwitch : MonoBehaviour
    , ILDConfirmable
{
    public List<Camera> cams;
    public List<GameObject> disableObjs;
    public List<GameObject> enableObjs;

    private void Start()
    {
        LowDeviceFeature.inst.AddListener(this);
    }

	private void OnDestroy()
	{
        LowDeviceFeature.inst.RemListener(this);
    }

	public virtual void ConfrimValueChanged(bool value)
    {
        foreach(var i in cams)
        {
            if(value) {
                i.renderingPath = RenderingPath.VertexLit;
            }
            else if (!value) {
                i.renderingPath = RenderingPath.UsePlayerSettings;
            }
        }

        foreach (var i in disableObjs)
        {
            JackUtils.ControllActive(i, !value, null);
        }

        foreach(var i in enableObjs)
        {
            JackUtils.ControllActive(i, value, null);
        }
    }
}
