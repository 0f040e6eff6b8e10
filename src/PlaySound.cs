/*
 * Plays a random clip from the group whose name matches through the one AudioSource; an unknown
 * name logs a warning and plays nothing.
 */
using System.Collections.Generic;
using UnityEngine;

public class PlaySound : MonoBehaviour
{
    public AudioSource source;
    public List<SoundGroup> groups;

    [System.Serializable]
    public class SoundGroup
    {
        public string name;
        public List<AudioClip> clips;
    }

    public void PlayRand(string name)
    {
        var group = groups.Find(g => g.name == name);
        if (group == null)
        {
            Debug.LogWarning("No sound group " + name);
            return;
        }

        // The upper bound is exclusive, so with 3 clips the index is 0, 1 or 2.
        source.clip = group.clips[Random.Range(0, group.clips.Count)];
        source.Play();
    }
}
