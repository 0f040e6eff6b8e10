/*
 * Base component whose thisTransform reads transform once and returns the cached value afterwards.
 */
using UnityEngine;

public class JackMonoBehaviour : MonoBehaviour
{
    private Transform _thisTransform;
    public Transform thisTransform
    {
        get
        {
            if (_thisTransform == null)
            {
                _thisTransform = transform;
            }
            return _thisTransform;
        }
    }
}
