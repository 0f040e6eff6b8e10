/*
 * Loading screen that starts an async load of the next scene in build order and shows its progress
 * each frame.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Preloader : MonoBehaviour
{
    public Text txt;
    public Image bar;

    AsyncOperation op;

    bool first = true;
    private void Update()
    {
        if (first)
        {
            // The first Update returns early, so loading begins only on the second frame.
            first = false;
            return;
        }

        if (op == null)
        {
            int index = SceneManager.GetActiveScene().buildIndex;
            op = SceneManager.LoadSceneAsync(index + 1);
        }

        if (op != null)
        {
            // Async progress stops at 0.9 until the scene activates, so dividing by 0.9 maps it to
            // 0–1. For example, 0.45 shows 50%.
            float val = Mathf.Min(1, op.progress / 0.9f);

            bar.fillAmount = val;
            txt.text = string.Format("Loaded... {0}%", Mathf.Round(val * 100));
        }
    }
}
