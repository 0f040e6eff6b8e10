/*
 * Plays the assigned sound when this object starts colliding with something tagged Floor, FloorB
 * or Grass; any other tag, including Stairs, is silent.
 */
using UnityEngine;

public class PlayOnDrop : MonoBehaviour
{
    public AudioSource source;

    private void OnCollisionEnter(Collision collision)
    {
        switch (collision.gameObject.tag)
        {
            case "Floor":
            case "FloorB":
            case "Grass":
                source.Play();
                break;
        }
    }
}
