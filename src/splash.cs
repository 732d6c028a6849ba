using UnityEngine;
using UnityEngine.SceneManagement;

/*
 * This Script is Used Spalsh Screen No Info
 */
public class splash : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        Time.timeScale = 1f;
        Invoke("wait", 3f);
        Screen.sleepTimeout = SleepTimeout.NeverSleep;

    }

    void wait()
    {
        SceneManager.LoadScene("MainMenu");
    }
}
