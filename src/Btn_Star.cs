/*
 * Star button that turns off exiting through Manager_Screen and then opens panel 6, the panel
 * Btn_Require also opens.
 */
using UnityEngine;

public class Btn_Star : Manager_BtnSetting
{
    // 죠기 누르면 별이랑 최소요구 별이 뜸

    private void Mouse_Event()
    {
        Manager_Instance<Manager_Screen>.instance.SetExitable(false);
        Manager_Instance<Manager_Panel>.instance.SetPanel(6 , true);
    }

    private void Set_Texture(bool is_nor)
    {
        T_child.renderer.material.color = ChangeTexture(is_nor);
    }

}
