/*
 * Plays quit popup clip 0 when enabled and clip 2 on escape. BackToMain turns panel 4 off and
 * allows exit again.
 */
using UnityEngine;

public class Popup_Quit : MonoBehaviour
{
    void OnEnable()
    {
        SetPopupOpen();
    }

    void Update()
    {
        if(Input.GetKeyDown("escape"))
        {
            Manager_Instance<Manager_UIMovement>.instance.QuitUIAni(2);
        }
    }

    public void SetPopupOpen()
    {
        Manager_Instance<Manager_UIMovement>.instance.QuitUIAni(0);
    }

    public void BackToMain()
    {
        Manager_Instance<Manager_Panel>.instance.SetPanel(4, false);
        Manager_Instance<Manager_Screen>.instance.SetExitable(true);
    }
}
