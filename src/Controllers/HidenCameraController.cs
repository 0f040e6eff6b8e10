/*
 * Declares a MonoBehaviour component that has no members of its own.
 */
using UnityEngine;

namespace Controllers
{
    public class HidenCameraController : MonoBehaviour
    {
    }
}
