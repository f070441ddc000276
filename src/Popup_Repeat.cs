/*
 * While enabled, blocks exit and mutes music, background sound and effects; on disable it sets all
 * three to 2 and allows exit. Escape plays clip 2, SetReturn shows or hides obj_black, and
 * BackToMain turns panel 11 off.
 */
using UnityEngine;

public class Popup_Repeat : Manager_Instance<Popup_Repeat>
{
    public GameObject obj_black;

    void OnEnable()
    {
        Manager_Instance<Manager_Screen>.instance.SetExitable(false);
        Manager_Instance<Manager_UIMovement>.instance.RepeatUIAni(0);
        Manager_Instance<Manager_BGM>.instance.BGM_Volume(0f);
        Manager_Instance<Manager_BGS>.instance.BGS_Volume(0f);
        Manager_Instance<Manager_EFF>.instance.EFF_Volume(0f);
        Manager_Instance<Manager_Screen>.instance.SetExitable(false);
    }

    /// <summary>
    /// All volumes go to 2 on every disable, whatever they were before the popup opened.
    /// </summary>
    void OnDisable()
    {
        Manager_Instance<Manager_BGM>.instance.BGM_Volume(2f);
        Manager_Instance<Manager_BGS>.instance.BGS_Volume(2f);
        Manager_Instance<Manager_EFF>.instance.EFF_Volume(2f);
        Manager_Instance<Manager_Screen>.instance.SetExitable(true);
    }

    void Update()
    {
        if(Input.GetKeyDown("escape"))
        {
            Manager_Instance<Manager_UIMovement>.instance.RepeatUIAni(2);
        }
    }

	void Restart()
    {

	}

    public void SetReturn(bool is_u)
    {
        obj_black.SetActive(is_u);
    }

	void BackToMain()
    {
        Manager_Instance<Manager_Panel>.instance.SetPanel(11, false);
        Manager_Instance<Manager_Screen>.instance.SetExitable(true);
	}
}
