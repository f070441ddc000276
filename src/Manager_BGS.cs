/*
 * Ambient sound source. Its volume works like Manager_BGM's, and from Awake onward it plays ac_owl
 * once every owl_time seconds.
 */
using UnityEngine;
using System.Collections;

[RequireComponent (typeof(AudioSource))]
public class Manager_BGS : Manager_Instance<Manager_BGS> {
	public AudioClip ac_owl;
	public float owl_time;
	private AudioSource	as_this;
	private float		f_volume;
	
	// Use this for initialization
	void Awake () {
		as_this = GetComponent<AudioSource>();
		f_volume = as_this.volume;
		StartCoroutine(WaitOwlSound());
	}

	public void BGS_Volume(float vol){
		// Values above 1 restore the volume read in Awake.
		if(vol>1.0f){
			as_this.volume =f_volume;
		}
		else{
			as_this.volume = vol;
		}
	}
	IEnumerator WaitOwlSound(){
		yield return new WaitForSeconds(owl_time);
		as_this.PlayOneShot(ac_owl);
		// Each run starts the next one, so the owl keeps sounding until this GameObject is
		// deactivated or destroyed.
		StartCoroutine(WaitOwlSound());
	}
}
