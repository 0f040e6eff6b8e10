using UnityEngine;

namespace Controllers
{
    public class AnimationController : MonoBehaviour
    {
        /// <summary>
        /// The game goes on after a death.
        /// </summary>
        public void ReturnToGame()
        {
            Time.timeScale = 1;
            Misc.GlobalVariables.GameEnded = false;
            GetComponent<Animator>().SetTrigger("ReturnToGame");
        }
    }
}
