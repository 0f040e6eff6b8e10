/*
 * Awake stores the instance in the static inst, so the last one awakened is the one reached
 * through it. The two icon methods fire the Wait and Reset triggers, and only Reset also records
 * Time.time in iconWasAnimated.
 */
using System.Collections.Generic;
using UnityEngine;

public class HintGui : MonoBehaviour
{
    public static HintGui inst;

    public List<Hint> hints;
    public Animator iconAnim;

    public float iconWasAnimated;

    /// <summary>
    /// The first hint still waiting to be shown, or null.
    /// </summary>
    public Hint currentHint
    {
        get
        {
            foreach (var hint in hints)
            {
                if (hint.isNeedToShow)
                {
                    return hint;
                }
            }
            // Reached when the list is empty or every hint is already cleared.
            return null;
        }
    }

    private void Awake()
    {
        inst = this;
    }

    public void HintIconWaitAnim()
    {
        iconAnim.SetTrigger("Wait");
    }

    public void HintIconResetStatus()
    {
        iconWasAnimated = Time.time;
        iconAnim.SetTrigger("Reset");
    }
}
