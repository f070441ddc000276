/*
 * Central button input. A press raycasts for an object tagged Tag_Btn and holds it, and release
 * fires its Mouse_Event only if the same button is still under the pointer. Buttons answer by
 * message name, so each needs Set_Texture and Mouse_Event.
 */
using UnityEngine;

public class Manager_Btn : Manager_Instance<Manager_Btn> {

	private GameObject	obj;
	private string		str_tag = "Tag_Btn";
	// Update is called once per frame
	void Update () {
		// The obj == null check ignores a new press while a button is already held.
		if(Input.GetMouseButtonDown(0) && obj == null){
			obj = Click_ObjectCheck(Input.mousePosition);
			if(obj != null){
				obj.SendMessage("Set_Texture",false);
			}
		}
		else if(Input.GetMouseButtonUp(0) && obj !=null){
			obj.SendMessage("Set_Texture",true);
			if(obj == Click_ObjectCheck(Input.mousePosition)){
				obj.SendMessage("Mouse_Event");
				Manager_Instance<Manager_EFF>.instance.EFF_Play(0);
			}
			else{
				obj.SendMessage("Set_Texture",true);
			}
			// Clearing obj ends the hold whether or not the click fired.
			obj = null;
		}
	}
	GameObject Click_ObjectCheck(Vector2 m_pos){
		Ray ray = Camera.main.ScreenPointToRay(m_pos);
		RaycastHit hit;
		
		if (Physics.Raycast(ray,out hit, 2000)){
			if(hit.collider.CompareTag(str_tag)) {
				return hit.collider.gameObject;
			}
		}
		return null;
	}
}
