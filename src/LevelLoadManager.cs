/*
 * Picks and shows the saved level, reloads the scene to advance or restart it, and has the
 * player's Level1Complete mute or unmute audio around those reloads.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LevelLoadManager : MonoBehaviour
{
    public GameObject[] Level;
    public int LevelSelected;
    Level1Complete player;

    public GameObject Loading;
    void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player").GetComponent<Level1Complete>();

        player.SoundManager(true);


        Loading.SetActive(false);
    }
    void Awake()
    {
        // GetInt returns 0 when LevelNo is missing, so an object named Level0 is sought and every
        // other level is hidden. A LevelNo of 7 keeps only Level7 active.
        LevelSelected = PlayerPrefs.GetInt("LevelNo");
        ActivateLevel();
    }
    void ActivateLevel()
    {
        foreach (GameObject level in Level)
        {
            Debug.Log ("FOREACH??????????????????");
            if (level.name != "Level" + LevelSelected)
            {
                level.SetActive(false);
            }
            else
            {
                level.SetActive(true);
            }
        }
    }


    public void NextLevel()
    {
        Time.timeScale = 1;
        player.SoundManager(false);
        // Wraps after 20: 20 becomes 1, and 5 becomes 6.
        if (LevelSelected >= 20)
        {
            LevelSelected = 1;

        }
        else
        {
            LevelSelected++;

        }
        PlayerPrefs.SetInt("LevelNo", LevelSelected);
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }

    public void RestartLevel()
    {
        

        StartCoroutine(Wait());
        // The time scale goes back to 1 so the scaled 2 s wait in Wait can finish.
        Time.timeScale = 1;
        player.SoundManager(false);

       
    }

    IEnumerator Wait()
    {
        Loading.SetActive(true);
        yield return new WaitForSeconds(2f);
        Application.LoadLevel(Application.loadedLevel);
    }

}
