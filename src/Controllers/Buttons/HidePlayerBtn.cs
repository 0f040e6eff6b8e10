/*
 * Declares a MonoBehaviour component that has no members of its own.
 */
using UnityEngine;

namespace Controllers.Buttons
{
    public class HidePlayerBtn : MonoBehaviour
    {
    }
}
