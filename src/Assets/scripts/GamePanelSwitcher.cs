/*
 * Shows one of the in-game pause, play and end panels at a time and pairs each with
 * Time.timeScale, so pausing and ending freeze time-scaled motion. On ending it copies the score
 * from generator and the collected text from loadMapChar. Both components are fetched in Start
 * from this same GameObject.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GamePanelSwitcher : MonoBehaviour
{
    [SerializeField]
    private GameObject pausePanel;
    [SerializeField]
    private GameObject gamePanel;
    [SerializeField]
    private GameObject endPanel;
    [SerializeField]
    private Text score;
    [SerializeField]
    private Text collection;
    generator Gen;
    loadMapChar loader;
    // Start is called before the first frame update
    void Start()
    {
        hideAllPanels();
        gamePanel.SetActive(true);
        // Time.timeScale carries over scene loads, so resetting it here keeps a reOpen after a
        // frozen end screen from starting paused.
        Time.timeScale = 1f;
        Gen = GetComponent<generator>();
        loader = GetComponent<loadMapChar>();
    }

    public void switchToPause()
    {
        hideAllPanels();
        pausePanel.SetActive(true);
        Time.timeScale = 0f;
    }
    public void switchToGame()
    {
        hideAllPanels();
        gamePanel.SetActive(true);
        Time.timeScale = 1f;
    }
    public void switchToEnd()
    {
        hideAllPanels();
        endPanel.SetActive(true);
        Time.timeScale = 0f;

        score.text = Gen.score.ToString();
        collection.text = loader.collected;
    }
    public void reOpen()
    {
        SceneManager.LoadScene(1);
    }
    public void hideAllPanels()
    {
        pausePanel.SetActive(false);
        gamePanel.SetActive(false);
        endPanel.SetActive(false);
    }
}
