using UnityEngine;

public class Movement_Rope : MonoBehaviour {

	public GameObject obj_rope;
	public float rot;

	void StartRotate(){
	}

	void StopRotate(){
	}
	// Update is called once per frame
	void Update () {
		// Spins 4 degrees per frame regardless of frame time.
		rot-=4;
		obj_rope.transform.eulerAngles = new Vector3(rot,0,0);
	}
}
