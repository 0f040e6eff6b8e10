/*
 * PlayAnim fires the animator's Play trigger and starts a coroutine that waits actionDelay
 * seconds, then calls OnAnimSceneAction on the confirmable passed in; each call starts its own
 * wait.
 */
using System.Collections;
using UnityEngine;

namespace Actions
{
    public class AnimScene : MonoBehaviour
    {
        public Animator anim;

        [Tooltip("Seconds from the start of the animation to its action")]
        public float actionDelay = 1.0f;

        public void PlayAnim(IAnimSceneConfirmable confirmable)
        {
            anim.SetTrigger("Play");
            StartCoroutine(WaitForAction(confirmable));
        }

        private IEnumerator WaitForAction(IAnimSceneConfirmable confirmable)
        {
            yield return new WaitForSeconds(actionDelay);
            confirmable.OnAnimSceneAction();
        }
    }
}
