/*
 * Settings-panel button whose type picks the action. Each handled type first turns off exiting
 * through Manager_Screen and then opens something.
 */
using UnityEngine;

public class Btn_Down : Manager_BtnSetting
{
    // 세팅 패널에서 쓰는 버튼

    public GameObject obj_open;

    public int type;

    private void Mouse_Event()
    {
        switch (type)
        {
            case 0: Manager_Instance<Manager_Screen>.instance.SetExitable(false);
                    // Shows obj_open only when the voice repeater reports that it is not usable.
                    obj_open.SetActive(!Manager_Instance<VoiceRepeater>.instance.is_usable);
                    break;
            case 1: Manager_Instance<Manager_Screen>.instance.SetExitable(false); 
                    // Types 1 and 2 open panels 7 and 8, and any other type does nothing.
                    Manager_Instance<Manager_Panel>.instance.SetPanel(7 , true);
                    break;
            case 2: Manager_Instance<Manager_Screen>.instance.SetExitable(false);
                    Manager_Instance<Manager_Panel>.instance.SetPanel(8, true);
                    break;
        }
    }

    private void Set_Texture(bool is_nor)
    {
        T_child.renderer.material.color = ChangeTexture(is_nor);
    }
}
