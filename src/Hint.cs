/*
 * Component flag that starts true; HintGui.currentHint returns the first hint that still has it
 * set.
 */
using UnityEngine;

public class Hint : MonoBehaviour
{
    public bool isNeedToShow = true;
}
