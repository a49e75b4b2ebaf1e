// Stand-in for the Google Analytics plug-in: it sends nothing; a screen hit is written to the
// player's log instead.
using UnityEngine;

public class GoogleAnalyticsV3 : MonoBehaviour
{
    public static GoogleAnalyticsV3 instance;

    void Awake()
    {
        instance = this;
    }

    public void LogScreen(string title)
    {
        Debug.Log("Analytics screen hit: " + title);
    }
}
