/*
 * Obstacle pair for the second game. On spawn it may switch to a star layout, then it scrolls left
 * at spd units per second until its x passes -xpos. It counts a pass when the owl enters its
 * trigger, and scrolling pauses while Manager_Game01.is_dead is set.
 */
using UnityEngine;

public class Movement_Obs : MonoBehaviour {
	[HideInInspector]
	public GameObject obj_top;
	[HideInInspector]
	public GameObject obj_bot;
	[HideInInspector]
	public GameObject obj_star;
	public float pro_star;
	public float xpos;
	public float spd;
	// Use this for initialization
	void Start () {
		// Integer arguments select the int overload, which returns 0 to 99, so pro_star works as a
		// percentage: 25 matches 25 of the 100 values.
		float ran = Random.Range(0,100);
		if(ran < pro_star){
			obj_top.transform.localPosition = new Vector3(0,180,0);
			obj_bot.transform.localPosition = new Vector3(0,-350,0);
			obj_star.SetActive(true);
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(!Manager_Instance<Manager_Game01>.instance.is_dead){
			transform.Translate(Vector3.left * Time.deltaTime * spd);
		}
		// The removal check runs even while scrolling is frozen, but a frozen obstacle doesn't
		// move, so it stays until reset clears it.
		if(transform.position.x < -xpos){
			Destroy(gameObject);
		}
	}
	void OnTriggerEnter(Collider other){
		if (other.tag == "Tag_Owl"){
			Manager_Instance<Manager_Game01>.instance.CountPass();
		}
	}
}
