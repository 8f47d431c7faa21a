/*
 * Button handlers that load scene index 0 or 1 and reset Time.timeScale to normal speed.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class sceneSwitcher : MonoBehaviour
{
    public void switchToLobby()
    {
        SceneManager.LoadScene(0);
        Time.timeScale = 1f;
    }

    public void switchToGame()
    {
        SceneManager.LoadScene(1);
        Time.timeScale = 1f;
    }
}
