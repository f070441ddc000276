/*
 * Star-charge button that plays a video ad or buys a numbered item through the Google manager,
 * depending on type.
 */
using UnityEngine;

public class Btn_ChargeStar : Manager_BtnSetting
{
    // 별 개수 제한 돌리기

    public int type;

    private void Mouse_Event()
    {
        // Type 5 is the only video-ad case, and any other type is passed on as the item number to
        // buy.
        if (type == 5) Manager_Instance<Manager_Google>.instance.PlayUnityVideoAd();
        else           Manager_Instance<Manager_Google>.instance.BuyItems(type);
    }

    private void Set_Texture(bool is_nor)
    {
        T_child.renderer.material.color = ChangeTexture(is_nor);
    }
}
