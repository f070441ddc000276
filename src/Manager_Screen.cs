/*
 * Sets a fullscreen resolution from xscreen and yscreen, keeps the screen from sleeping, and opens
 * panel 4 when Escape, which Unity reports for the Android back key, is pressed while exiting is
 * allowed.
 */
using UnityEngine;

public class Manager_Screen : Manager_Instance<Manager_Screen> {

    public int xscreen, yscreen;
    float stop_time;
    public bool is_exitable = true;

    // Use this for initialization
    void Awake()
    {
        Screen.SetResolution(xscreen, yscreen, true);
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
    }

    void Update()
    {
        if (Input.GetKeyDown("escape") && is_exitable)
        {
            Manager_Instance<Manager_Panel>.instance.SetPanel(4, true);
        }
    }

    public void SetExitable(bool is_e)
    {
        is_exitable = is_e;
    }
}
