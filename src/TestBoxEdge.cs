using UnityEngine;

public class TestBoxEdge : MonoBehaviour
{
    public Vector3 cross;
    public BoxCollider box;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    /// <summary>
    /// Runs every physics step, so the cross is drawn and the size logged on each fixed tick.
    /// </summary>
    void FixedUpdate()
    {
        JackUtils.DebugDrawCross(JackUtils.GetBoxEdge_inWorld(box, cross), Color.red);
        Debug.Log(JackUtils.GetBoxSize_inWorld(box));
    }
}
