/*
 * Mouse_Event and Set_Texture are called by name from Manager_Btn: Mouse_Event returns to main
 * through Manager_Game00 when type is 0, or through Manager_Game01 for any other type.
 */
using UnityEngine;

public class Btn_Back : Manager_BtnSetting {
	public int type = 0;
	void Mouse_Event(){
		if(type==0)
			Manager_Instance<Manager_Game00>.instance.BackToMain();
		else
			Manager_Instance<Manager_Game01>.instance.BackToMain();
	}

	void Set_Texture(bool is_nor){
		T_child.renderer.material.color = ChangeTexture(is_nor);
	}
}
