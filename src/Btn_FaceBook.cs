/*
 * Button that opens a fixed external web page with Application.OpenURL and tints its child with
 * ChangeTexture.
 */
using UnityEngine;

public class Btn_FaceBook : Manager_BtnSetting
{
    // 페북으로
        
    private void Mouse_Event()
    {
        Application.OpenURL("https://www.facebook.com/examplestudio");
    }

    private void Set_Texture(bool is_nor)
    {
        T_child.renderer.material.color = ChangeTexture(is_nor);
    }
}
