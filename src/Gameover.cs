using UnityEngine;

/// <summary>
/// On the object tagged "RopeBreak": ends the run when the rope between the two cars breaks.
/// </summary>
public class Gameover : MonoBehaviour
{
    /// <summary>
    /// Game-over panel; its button is LevelLoadManager.RestartLevel, which sets time back to 1.
    /// </summary>
    public GameObject GameOverPanel;

    /// <summary>
    /// Shows the game-over panel and pauses the game, as the finish does.
    /// </summary>
    public void RopeBreak()
    {
        GameOverPanel.SetActive(true);
        Time.timeScale = 0;
    }
}
