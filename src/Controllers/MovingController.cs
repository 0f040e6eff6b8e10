/*
 * Holds a 2D direction; ResetJoystick sets it back to zero.
 */
using UnityEngine;

namespace Controllers
{
    public class MovingController : MonoBehaviour
    {
        public Vector2 direction;

        public void ResetJoystick()
        {
            direction = Vector2.zero;
        }
    }
}
