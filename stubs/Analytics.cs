// Stands in for the Google Analytics plug-in: each screen it is told of is written to the log.
using UnityEngine;

public class GoogleAnalyticsV4
{
    public static GoogleAnalyticsV4 instance = new GoogleAnalyticsV4();

    public void LogScreen(string title) { Debug.Log("Analytics: screen " + title); }
}
