/*
 * Counts frames in windows of about one second of level time and keeps a running average of those
 * counts. The average is copied every 40 seconds, and all three values are drawn as labels near
 * the bottom-left of the screen.
 */
using UnityEngine;

public class Show_FPS : MonoBehaviour {
    float timeA;
    public int fps;
    public int lastFPS;
    public float avgFPS;
    public float fixFPS;
    public float timeAtFixFPS;
    public GUIStyle textStyle;
    void Start()
    {
        timeA = Time.timeSinceLevelLoad;
    }
    void Update()
    {
        if (Time.timeSinceLevelLoad - timeA <= 1)
        {
            fps++;
        }
        else
        {
            // The frame that closes the window is not counted in fps, so 1 is added for it.
            lastFPS = fps + 1;
            // The first window seeds the average. After that each new count gets half the weight,
            // so an average of 50 and a count of 60 give 55.
            avgFPS = avgFPS == 0 ? lastFPS : (avgFPS + lastFPS) / 2;

            timeA = Time.timeSinceLevelLoad;
            fps = 0;
        }
        if (Time.timeSinceLevelLoad > 40f + timeAtFixFPS)
        {
            timeAtFixFPS = Time.timeSinceLevelLoad;
            fixFPS = avgFPS;
        }
    }
    void OnGUI()
    {
        GUI.Label(new Rect(30, Screen.height - 30, 330, 330), "FPS :" + lastFPS, textStyle);
        GUI.Label(new Rect(30, Screen.height - 60, 330, 330), "avgFPS :" + avgFPS, textStyle);
        GUI.Label(new Rect(30, Screen.height - 90, 330, 330), "fixFPS :" + fixFPS + ":" + timeAtFixFPS + "sec", textStyle);
    }
}
