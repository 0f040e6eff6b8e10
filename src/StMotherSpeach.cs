/*
 * Plays localized stepmother voice lines by event name. Speach looks up an event in a map built
 * once from eventSpeachList and asks it for the next phrase. Each EventSpeach walks a shuffled
 * order of its phrases and reshuffles when the order runs out, keeping the new round from opening
 * with the last phrase of the previous round. A Phrase picks one of its term variants and looks up
 * its translation, using Russian if that is the current language and English otherwise. It then
 * loads the AudioClip named by the translation and plays it on the shared AudioSource.
 */
using System.Collections.Generic;
using UnityEngine;
using I2.Loc;

public class StMotherSpeach : MonoBehaviour
{
    public AudioSource auSrc;
    public List<EventSpeach> eventSpeachList;

    Dictionary<string, EventSpeach> _events;
    public Dictionary<string, EventSpeach> events
    {
        get
        {
            if (_events == null)
            {
                _events = new Dictionary<string, EventSpeach>();
                foreach (var item in eventSpeachList)
                {
                    // Duplicate names throw on Add. The map is built only once, so later edits to
                    // eventSpeachList are not seen.
                    _events.Add(item.name, item);
                }
            }
            return _events;
        }
    }

    [ContextMenu("Patrol")]
    public void Patrol()
    {
        Speach("patrol");
    }
    [ContextMenu("Visibility")]
    public void Visibility()
    {
        Speach("visibility");
    }

    [ContextMenu("Killing")]
    public void Killing()
    {
        Speach("killing");
    }

    public void Speach(string termName)
    {
        EventSpeach ev = null;
        if (events.TryGetValue(termName, out ev))
        {
            ev.Play(auSrc);
        }
        else
        {
            // Unknown names only log a warning; nothing plays.
            Debug.LogWarning("No " + termName);
        }
    }

    public void SetVolumeByBarier(float newVol)
    {
        // Sets the volume directly; playback does not reset it.
        auSrc.volume = newVol;
    }

    [System.Serializable]
    public class Phrase
    {
        [TermsPopup] public List<string> variants;

        public void Play(AudioSource auSrc)
        {
            string term;
            int varCount = variants.Count;
            if (varCount > 1)
            {
                // Range's int maximum is exclusive, so picking from index 1 up never repeats the
                // previous pick held in slot 0. The pick is then swapped into slot 0. For example,
                // [a,b,c] with rand 2 plays c and leaves [c,b,a].
                int rand = UnityEngine.Random.Range(1, varCount);
                term = variants[rand];
                variants[rand] = variants[0];
                variants[0] = term;
            }
            else if (varCount == 1)
            {
                term = variants[0];
            }
            else
            {
                Debug.LogError("No Variants!");
                return;
            }

            string translation;
            // The last argument forces the lookup language: Russian when current, English for
            // every other language.
            if (LocalizationManager.TryGetTranslation(term, out translation, true, 0, true, false, null, LocalizationManager.CurrentLanguage != "Russian" ? "English" : "Russian"))
            {
                // The translation text is used as the name of the AudioClip asset to load.
                var clip = LocalizationManager.GetTranslatedObject<AudioClip>(translation);
                if (clip != null)
                {
                    auSrc.clip = clip;
                    auSrc.Play();
                }
                else
                {
                    Debug.LogError("No CLIP!");
                }
            }
            else
            {
                Debug.LogError("Cant localize term " + term);
            }
        }
    }

    [System.Serializable]
    public class EventSpeach
    {
        public string name;
        public List<Phrase> phrasesList;

        /// <summary>
        /// Current shuffled play order of phrase indices; it is serialized, so an order stored on
        /// the asset is used before the first reshuffle.
        /// </summary>
        [SerializeField] private List<int> nums;

        public void MakeNums()
        {
            // The last index of the previous order, or -1 if there was none, keeps the first slot
            // of the new order from repeating it.
            int lastNum = nums != null && nums.Count > 0 ? nums[nums.Count - 1] : -1;

            List<int> ints = new List<int>();
            for (int i = 0; i < phrasesList.Count; i++)
            {
                ints.Add(i);
            }

            nums = new List<int>();
            for (int i = 0; i < phrasesList.Count; i++)
            {
                int ind;
                do
                {
                    // Draws without replacement from the remaining indices. Only the first draw is
                    // retried, when it equals lastNum and another choice remains. For example,
                    // with three phrases and a previous order ending in 2, the first pick is 0 or
                    // 1.
                    ind = Random.Range(0, ints.Count);
                }
                while (i == 0 && lastNum != -1 && ints.Count > 1 && ints[ind] == lastNum);

                nums.Add(ints[ind]);
                ints.RemoveAt(ind);
            }
        }

        private int curNum = 0;
        public void Play(AudioSource auSrc)
        {
            // Rebuilds the order when none exists or every entry has been used.
            if (nums == null || curNum >= nums.Count)
            {
                MakeNums();
                curNum = 0;
            }
            // With an empty phrasesList, nums is empty and this index throws.
            var ph = phrasesList[nums[curNum]];
            curNum++;

            if (ph != null)
            {
                ph.Play(auSrc);
            }
            else
            {
                Debug.Log("No phrase!");
            }
        }
    }
}
