/*
 * Vibrates the device on request unless vibration is turned off; a stored Vibe_Usable of 0,
 * including an unset key, means on.
 */
using UnityEngine;

public class Manager_Vibe : Manager_Instance<Manager_Vibe> {
   
    bool is_usable;

    void Awake()
    {
        is_usable = Prefs_To_Bool(PlayerPrefs.GetInt("Vibe_Usable")); 
    }
     
	public void Vibe_Play()
    {
        if(is_usable)
            Handheld.Vibrate();
    }

    bool Prefs_To_Bool(int prefs)
    {
        if (prefs == 0) return true;
        else return false;
    }
}
