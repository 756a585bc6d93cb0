/*
 * Toggles a pause menu with P, freezing scaled time while the menu is shown.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class pauseGame : MonoBehaviour
{
    /// <summary>
    /// Static, so every instance shares this one flag.
    /// </summary>
    public static bool GameIsPaused = false;

    public GameObject pauseMenuUI;


    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.P))
        {
            if (GameIsPaused)
            {
                Resume();

            }
            else
            {
                Pause();
            }
        }

    }
    void Resume()
    {
        pauseMenuUI.SetActive(false);
        Time.timeScale = 1f;
        GameIsPaused = false;
    }
    void Pause()
    {
        pauseMenuUI.SetActive(true);
        // A timeScale of zero stops physics steps and scaled-time movement while Update keeps
        // running, so P can still resume.
        Time.timeScale = 0f;
        GameIsPaused = true;
    }
}
