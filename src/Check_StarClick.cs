/*
 * A clickable star that expires after two seconds. Clicking it counts one star in the first game,
 * spawns a star effect under the parent and removes the star.
 */
using UnityEngine;

public class Check_StarClick : MonoBehaviour {

	public GameObject obj_star;
	void Start () {
		Destroy(gameObject,2.0f);
	}
	
	void Update(){
		if(Input.GetMouseButtonDown(0)){
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			
			// Each star runs its own raycast, so only the star nearest along the ray reacts to a
			// click.
			if (Physics.Raycast(ray,out hit, 2000)){
				if(hit.collider.gameObject == gameObject){
					Manager_Instance<Manager_Game00>.instance.CountStar();
					GameObject obj = Instantiate(obj_star,transform.position,transform.rotation) as GameObject;
					obj.GetComponent<Movement_UseStar>().Reset(transform.parent,1,null);
					Destroy(gameObject);
				}
			}
		}
	}
}
