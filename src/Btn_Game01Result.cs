/*
 * Same flow for Popup_Game01Result. Type 0 deducts rq_star stars and closes with code 1 through
 * the star effect's callback, and other types close with code 2.
 */
using UnityEngine;

public class Btn_Game01Result : Manager_BtnSetting {
	public int type = 0;
	public Popup_Game01Result com_pr;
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
			// Only one accepted click per opening; the popup's OnEnable re-arms it.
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
