/*
 * Jump control for the first game. A press whose ray hits this object triggers a character
 * movement and tints obj_back with col_click, and any release restores col_normal.
 */
using UnityEngine;

public class Btn_Game00Jump : MonoBehaviour {
	public Color col_normal;
	public Color col_click;
	public GameObject obj_back;

	void Update(){
		if(Input.GetMouseButtonDown(0)){
			CheckObj(col_click);
		}else if(Input.GetMouseButtonUp(0)){
			obj_back.renderer.material.color = col_normal;
		}
	}

	void CheckObj(Color c_change){
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		RaycastHit hit;
		
		// Only the nearest collider within 2000 units counts, so another collider in front of this
		// one takes the press.
		if (Physics.Raycast(ray,out hit, 2000)){
			if(hit.collider.gameObject == gameObject){
				Manager_Instance<Manager_Character>.instance.PlayMovement(16);
				obj_back.renderer.material.color = c_change;
			}
		}
	}
}
