/*
 * Star pickup for the second game: when the owl enters its trigger, it spawns a star effect,
 * counts one star and removes itself.
 */
using UnityEngine;

public class Check_StarCol : MonoBehaviour {
	public GameObject obj_star;
	void OnTriggerEnter(Collider other){
		if (other.tag == "Tag_Owl"){
			GameObject obj = Instantiate(obj_star,transform.position,new Quaternion(0,0,0,0)) as GameObject;
			obj.GetComponent<Movement_UseStar>().Reset(transform.parent,1,null);
			Manager_Instance<Manager_Game01>.instance.CountStar();
			Destroy(gameObject);
		}
	}
}
