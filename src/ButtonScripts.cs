/*
 * UI button handlers: start and restart both load the level1 scene, and quit closes the
 * application.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ButtonScripts : MonoBehaviour
{
   public void StartButton()
    {
        SceneManager.LoadScene("level1");
    }

    public void QuitButton()
    {
        Application.Quit();
    }

    public void RestarButton()
    {
        SceneManager.LoadScene("level1");
    }
}
