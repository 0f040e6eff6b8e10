/*
 * Declares a MonoBehaviour component with no fields or methods of its own.
 */
using UnityEngine;

namespace Unity
{
    public class InformingRingScript : MonoBehaviour
    {
    }
}
