/*
 * Returns the assigned transfer target; when none is set, it falls back to, and stores, this
 * object's own GameObject.
 */
using UnityEngine;

public class TransferTo : MonoBehaviour
{
    public GameObject transferTo;

    public GameObject GetTransferObject()
    {
        if(transferTo == null)
        {
            transferTo = gameObject;
        }

        return transferTo;
    }
}
