/*
 * Abstract component base; each subclass must implement the parameterless Interact.
 */
using UnityEngine;

namespace Actions
{
    public abstract class ActionObject : MonoBehaviour
    {
        public abstract void Interact();
    }
}
