/*
 * Declares a component type with no members; PlayerHands holds one as its item.
 */
using UnityEngine;

namespace Actions
{
    public class ItemController : MonoBehaviour
    {
    }
}
