/*
 * Repeat button: type 0 plays the voice repeater's audio together with character animation 9, and
 * other types play the repeat UI animation with argument 2.
 */
using UnityEngine;

public class Btn_VoiceSelect : Manager_BtnSetting
{
    // 따라하기 버튼

    public int type;

    private void Mouse_Event()
    {
        if (type == 0)
        {
            Manager_Instance<VoiceRepeater>.instance.PlayAudio();
            Manager_Instance<Manager_Character>.instance.PlayAnimation(9);
        }
        else Manager_Instance<Manager_UIMovement>.instance.RepeatUIAni(2);
    }

    private void Set_Texture(bool is_nor)
    {
        T_child.renderer.material.color = ChangeTexture(is_nor);
    }
}
