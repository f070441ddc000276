/*
 * Quit-confirmation button: type 0 ends the application, and any other type plays the quit popup
 * animation with argument 2.
 */
using UnityEngine;

public class Btn_QuitPopup : Manager_BtnSetting
{
    public int type;

    private void Mouse_Event()
    {
        if (type == 0) Application.Quit();
        else           Manager_Instance<Manager_UIMovement>.instance.QuitUIAni(2);
    }

    private void Set_Texture(bool is_nor)
    {
        T_child.renderer.material.color = ChangeTexture(is_nor);
    }
}
