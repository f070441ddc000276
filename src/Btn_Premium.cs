/*
 * Premium popup button: type 0 opens a market: store link, and any other type plays the premium UI
 * animation with argument 2.
 */
using UnityEngine;

public class Btn_Premium : Manager_BtnSetting
{
    // 프리미엄 킴 

    public int type;

    private void Mouse_Event()
    {
        if (type == 0) Application.OpenURL("market://details?id=com.example.owlp");
        else           Manager_Instance<Manager_UIMovement>.instance.PremiumUIAni(2);
    }

    private void Set_Texture(bool is_nor)
    {
        T_child.renderer.material.color = ChangeTexture(is_nor);
    }
}
