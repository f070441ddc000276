/*
 * Shop button: only type 0 reacts, turning off exiting through Manager_Screen and then playing the
 * shop animation with argument 2.
 */
using UnityEngine;

public class Btn_Shop : Manager_BtnSetting
{
    // 상점 여는 버튼

    public int type;

    private void Mouse_Event()
    {
        if (type == 0)
        {
            Manager_Instance<Manager_Screen>.instance.SetExitable(false);
            Manager_Instance<Manager_UIMovement>.instance.ShopUIAni(2);
        }
    }

    private void Set_Texture(bool is_nor)
    {
        T_child.renderer.material.color = ChangeTexture(is_nor);
    }
}
