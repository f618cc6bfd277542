/*
 * Button callback that loads the scene named in sceneName.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneChangeUI : MonoBehaviour
{
    public string sceneName;

    public void Play()
    {
        SceneManager.LoadScene(sceneName);
    }
}
