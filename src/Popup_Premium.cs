/*
 * Blocks exit and plays opening clip 0 whenever it is enabled; escape plays clip 2. BackToMain
 * turns panel 13 off and allows exit again.
 */
using UnityEngine;

public class Popup_Premium : MonoBehaviour
{
    void OnEnable()
    {
        SetPopupOpen();
    }

    void Update()
    {
        if(Input.GetKeyDown("escape"))
        {
            Manager_Instance<Manager_UIMovement>.instance.PremiumUIAni(2);
        }
    }

    public void SetPopupOpen()
    {
        Manager_Instance<Manager_Screen>.instance.SetExitable(false);
        Manager_Instance<Manager_UIMovement>.instance.PremiumUIAni(0);
    }

    public void BackToMain()
    {
        Manager_Instance<Manager_Panel>.instance.SetPanel(13, false);
        Manager_Instance<Manager_Screen>.instance.SetExitable(true);
    }
}
