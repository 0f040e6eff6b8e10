/*
 * Declares a MonoBehaviour component with no fields or methods of its own.
 */
using UnityEngine;

namespace Controllers.Buttons
{
    public class ShowPlayerBtn : MonoBehaviour
    {
    }
}
