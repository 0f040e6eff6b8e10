/*
 * Loads the scene with the given name, replacing the current one.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ShowComixEnd : MonoBehaviour
{
    public void JumpToScene(string sceneName)
    {
        SceneManager.LoadScene(sceneName);
    }
}
