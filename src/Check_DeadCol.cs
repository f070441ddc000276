/*
 * Ends the second game when an object tagged Tag_Owl enters this trigger.
 */
using UnityEngine;

public class Check_DeadCol : MonoBehaviour {
	void OnTriggerEnter(Collider other){
		if (other.tag == "Tag_Owl")
			Manager_Instance<Manager_Game01>.instance.GameEnd();
	}
}
