/*
 * Button in the star-requirement popup.
 */
using UnityEngine;

public class Btn_Require : Manager_BtnSetting
{
    // 별 요구 팝업 띄우는 거

    public Popup_Req com_pr;

    public int type;

    /// <summary>
    /// Both types play the require animation, but type 0 first hands mouse_event_sub to Popup_Req
    /// so that it can open the star shop.
    /// </summary>
    private void Mouse_Event()
    {
        if (type == 0)
        {
            com_pr.Receive(mouse_event_sub);
            Manager_Instance<Manager_UIMovement>.instance.RequireUIAni(2);
        }
        else  Manager_Instance<Manager_UIMovement>.instance.RequireUIAni(2);        
    }

    // 별 상점 테이블로
    private void mouse_event_sub()
    {
        // Exiting is turned off before panel 6 opens, the same pair of steps Btn_Star uses.
        Manager_Instance<Manager_Screen>.instance.SetExitable(false);
        Manager_Instance<Manager_Panel>.instance.SetPanel(6 ,true);

    }

    private void Set_Texture(bool is_nor)
    {
        T_child.renderer.material.color = ChangeTexture(is_nor);
    }
}
