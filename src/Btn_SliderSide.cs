/*
 * Side-menu button whose type picks the action. Type 0 toggles the slider, type 1 captures the
 * screen, and types 2 to 4 ask the Google manager for login, achievements or the leaderboard.
 */
using UnityEngine;

public class Btn_SliderSide : Manager_BtnSetting
{
    // 왼쪽 버튼 배열

    [HideInInspector]
    public Texture tex_open , tex_close;

    public int type;
    public bool  is_silding;

    private void Mouse_Event()
    {
        switch(type)
        {
            // While closed, the slider shows tex_close and plays animation 0; while open, it shows
            // tex_open and plays animation 1.
            case 0: if (!is_silding) SetSlider(tex_close, 0);
                    else             SetSlider(tex_open , 1);
                    break;

            case 1: Manager_Instance<Manager_Capture>.instance.Capture();    break;
            case 2: Manager_Instance<Manager_Google>.instance.LoginPlayCenter(); break;
            case 3: Manager_Instance<Manager_Google>.instance.ShowAcheieve(); break;
            case 4: Manager_Instance<Manager_Google>.instance.ShowLeader(); break;
        }
    }

    // 슬라이더 옵션 텍스쳐 작업
    public void SetSlider(Texture tex , int n)
    {
        // The flag flips on every call, including calls from outside, so the next click picks the
        // opposite branch.
        is_silding = !is_silding;
        T_child.renderer.material.SetTexture("_MainTex", tex);
        Manager_Instance<Manager_UIMovement>.instance.SliderUIAni(n);
    }

    private void Set_Texture(bool is_nor)
    {
        T_child.renderer.material.color = ChangeTexture(is_nor);
    }
}
