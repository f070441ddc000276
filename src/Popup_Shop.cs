/*
 * Plays shop popup clip 0 when enabled and clip 2 on escape. BackToMain turns panel 6 off and
 * allows exit again.
 */
using UnityEngine;

public class Popup_Shop : MonoBehaviour
{
    void OnEnable()
    {
        SetPopupOpen();
    }

    void Update()
    {
        if(Input.GetKeyDown("escape"))
        {
            Manager_Instance<Manager_UIMovement>.instance.ShopUIAni(2);
        }
    }

    public void SetPopupOpen()
    {
        Manager_Instance<Manager_UIMovement>.instance.ShopUIAni(0);
    }

    public void BackToMain()
    {
        Manager_Instance<Manager_Panel>.instance.SetPanel(6, false);
        Manager_Instance<Manager_Screen>.instance.SetExitable(true);
    }
}
