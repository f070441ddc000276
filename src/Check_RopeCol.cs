/*
 * Rope trigger for the first game: contact with the owl ends the round, and a Tag_Rope contact
 * adds one point.
 */
using UnityEngine;

public class Check_RopeCol : MonoBehaviour {
	void OnTriggerEnter(Collider other){
		if (other.tag == "Tag_Owl")
			Manager_Instance<Manager_Game00>.instance.GameEnd();
		else if(other.tag == "Tag_Rope"){
			Manager_Instance<Manager_Game00>.instance.AddCount();
		}
	}
}
