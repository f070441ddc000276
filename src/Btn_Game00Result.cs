/*
 * Result-popup button for the first game. Type 0 spends rq_star stars and spawns a star effect,
 * whose callback closes the popup with code 1. Any other type closes it with code 2 at once.
 */
using UnityEngine;

public class Btn_Game00Result : Manager_BtnSetting {
	public int type = 0;
	public Popup_Game00Result com_pr;
	public GameObject obj_star;
	void Mouse_Event(){
		if(com_pr.is_usable){
			if(type==0){
				Manager_Instance<Manager_Star>.instance.AddStar(-com_pr.rq_star);
				GameObject obj = Instantiate(obj_star,transform.position,transform.rotation) as GameObject;
				obj.GetComponent<Movement_UseStar>().Reset(transform,-com_pr.rq_star,mouse_event_sub);
			}else{
				com_pr.SetPopupClose(2);
			}
			// Clearing is_usable turns later clicks into no-ops until the popup's OnEnable sets it
			// again.
			com_pr.is_usable = false;
		}
	}
	void mouse_event_sub(){
		com_pr.SetPopupClose(1);
	}
	void Set_Texture(bool is_nor){
		T_child.renderer.material.color = ChangeTexture(is_nor);
	}
}
