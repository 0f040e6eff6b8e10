using UnityEngine;

public static class JackUtils
{
    public static bool ValueInRange(float value, float min, float max)
    {
        return value >= min && value <= max;
    }

    /// <summary>
    /// Sets the active state only when it differs, and then calls fun.
    /// </summary>
    public static void ControllActive(GameObject obj, bool value, System.Action fun = null)
    {
        if (obj && obj.activeSelf != value)
        {
            obj.SetActive(value);
            if (fun != null)
            {
                fun();
            }
        }
    }

    public static void ControllEnabled(Behaviour beh, bool value)
    {
        if (beh && beh.enabled != value)
        {
            beh.enabled = value;
        }
    }

    public static void DebugDrawCross(Vector3 pos, Color color)
    {
        float size = 0.1f;
        Debug.DrawLine(pos - new Vector3(size, 0, 0), pos + new Vector3(size, 0, 0), color);
        Debug.DrawLine(pos - new Vector3(0, size, 0), pos + new Vector3(0, size, 0), color);
        Debug.DrawLine(pos - new Vector3(0, 0, size), pos + new Vector3(0, 0, size), color);
    }

    /// <summary>
    /// The world point of the box's center moved by half its size scaled by cross, e.g. (1, 1, 1)
    /// for a corner.
    /// </summary>
    public static Vector3 GetBoxEdge_inWorld(BoxCollider box, Vector3 cross)
    {
        return box.transform.TransformPoint(box.center + Vector3.Scale(box.size * 0.5f, cross));
    }

    public static Vector3 GetBoxSize_inWorld(BoxCollider box)
    {
        return Vector3.Scale(box.size, box.transform.lossyScale);
    }
}
