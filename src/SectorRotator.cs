/*
 * Rotates a UI Image so that the middle of its filled arc points at a target anchored position.
 * The arc's angle is derived from `fillAmount`. RotateTo snaps to the target. RotateToBySpd and
 * RotateToByTime store the target in the shared field `to`, then step toward it each frame with
 * Quaternion.RotateTowards. One uses a fixed `angleSpd` in degrees per second; the other uses a
 * rate computed so that the current gap closes in `rotTime`. Starting either stops both coroutines
 * by name, so only one rotation runs at a time.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SectorRotator : JackMonoBehaviour
{
    [Tooltip("Speed in degrees per seconds. Will be used in RotateToBySpd")]
    public float angleSpd = 360.0f;

    [Tooltip("Time for rotation in seconds. Will be used in RotateToByTime")]
    public float rotTime = 1.0f;

    private Image image_;
    public Image image
    {
        get
        {
            if(image_ == null)
            {
                image_ = thisTransform.GetComponent<Image>();
            }

            return image_;
        }
    }

    private RectTransform rectTransform_;
    public RectTransform rectTransform
    {
        get
        {
            if (rectTransform_ == null)
            {
                rectTransform_ = thisTransform.GetComponent<RectTransform>();
            }

            return rectTransform_;
        }
    }

    public Quaternion AngleByDirection(Vector2 pos)
    {
        Vector3 dir = pos - rectTransform.anchoredPosition;
        // Atan2(x, y) measures the angle from +Y toward +X. Half the filled arc (360 * fillAmount
        // / 2) is subtracted and the result is negated for the Z rotation. Example: dir (1,0) with
        // fillAmount 0.25 gives 90 - 45 = 45, so the rotation is -45 degrees.
        return Quaternion.AngleAxis(-(Mathf.Atan2(dir.x, dir.y) * Mathf.Rad2Deg - 360 * image.fillAmount / 2), Vector3.forward);
    }

    public void RotateTo(Vector2 pos)
    {
        rectTransform.rotation = AngleByDirection(pos);
    }

    /// <summary>
    /// Target shared by both coroutines; a new call overwrites it for whichever coroutine is then
    /// started.
    /// </summary>
    private Quaternion to;
    private float timedAngleSpd;

    public void RotateToBySpd(Vector2 pos)
    {
        to = AngleByDirection(pos);

        StopCoroutine("CorRotateToBySpd");
        StopCoroutine("CorRotateToByTime");

        StartCoroutine("CorRotateToBySpd");
    }

    public void RotateToByTime(Vector2 pos)
    {
        to = AngleByDirection(pos);

        float angle = Mathf.Abs(Quaternion.Angle(rectTransform.rotation, to));
        // Example: a 90-degree gap with `rotTime` 1 gives 90 degrees per second. `rotTime` must be
        // positive for this rate to be finite.
        timedAngleSpd = angle / rotTime;

        StopCoroutine("CorRotateToBySpd");
        StopCoroutine("CorRotateToByTime");

        StartCoroutine("CorRotateToByTime");
    }

    public void RotateTo(RectTransform rt)
    {
        RotateTo(rt.anchoredPosition);
    }

    public void RotateToBySpd(RectTransform rt)
    {
        RotateToBySpd(rt.anchoredPosition);
    }

    public void RotateToByTime(RectTransform rt)
    {
        RotateToByTime(rt.anchoredPosition);
    }

    public IEnumerator CorRotateToBySpd()
    {
        // Quaternion equality uses a tolerance, so the loop ends once RotateTowards lands on `to`.
        // The yield comes first, so the first step happens on the next frame.
        while (rectTransform.rotation != to)
        {
            yield return null;
            rectTransform.rotation = Quaternion.RotateTowards(
                rectTransform.rotation, to, angleSpd * Time.deltaTime);
        }
    }

    public IEnumerator CorRotateToByTime()
    {
        while (rectTransform.rotation != to)
        {
            yield return null;
            rectTransform.rotation = Quaternion.RotateTowards(
                rectTransform.rotation, to, timedAngleSpd * Time.deltaTime);
        }
    }
}
