/*
 * Records the object's position at Awake; PutToStartPos moves it back there.
 */
using UnityEngine;

public class StepmotherController : MonoBehaviour
{
    private Vector3 startPos;

    private void Awake()
    {
        startPos = transform.position;
    }

    public void PutToStartPos()
    {
        transform.position = startPos;
    }
}
