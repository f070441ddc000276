/*
 * Background music: BGM_Play puts clip num on the required AudioSource and restarts it, and
 * BGM_Volume sets or restores the volume.
 */
using UnityEngine;

[RequireComponent (typeof(AudioSource))]
public class Manager_BGM : Manager_Instance<Manager_BGM> {
	
	[SerializeField]
	private AudioClip[]	a_clip;
	private AudioSource	as_this;
	private float		f_volume;

	// Use this for initialization
	void Awake () {
		as_this = GetComponent<AudioSource>();
		f_volume = as_this.volume;
	}

	public void BGM_Play(int num){
		as_this.clip = a_clip[num];
		as_this.Play();
	}
	public void BGM_Volume(float vol){
		// Any value above 1 restores the volume captured in Awake: 2.0 restores it, and 0.3 sets
		// 0.3.
		if(vol>1.0f){
			as_this.volume =f_volume;
		}
		else{
			as_this.volume = vol;
		}
	}
}
