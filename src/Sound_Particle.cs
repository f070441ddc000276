/*
 * Plays sounds for a particle system. Each LateUpdate reads the live particles and plays a shoot
 * clip for those just emitted. For those about to die, it plays an explosion clip plus
 * n_crack_multi delayed crackles that also flash a light. Clips are picked at random from their
 * arrays, and each kind is skipped when its array is empty.
 */
using UnityEngine;
using System.Collections;

public class Sound_Particle : MonoBehaviour {

	public AudioClip[]	ac_shoot;
	public AudioClip[]	ac_explosion;
	public AudioClip[]	ac_crack;


	void LateUpdate () {
		// A new array is sized to the current count every frame, and GetParticles returns how many
		// particles were copied, which bounds the loop.
		ParticleSystem.Particle[]	particles = new ParticleSystem.Particle[particleSystem.particleCount];
		int count = particleSystem.GetParticles(particles);
		for(int i = 0;i<count;i++){
			// A remaining lifetime below one frame's time means the particle dies this frame: a
			// deltaTime of 0.016 and a lifetime of 0.01 trigger it.
			if(ac_explosion.Length>0 && particles[i].lifetime < Time.deltaTime){
				float e_v_rand = Random.Range(f_explsion_v_max,f_explsion_v_min);
				float e_p_rand = Random.Range(f_explsion_p_max,f_explsion_p_min);
				Manager_Instance<Manager_ParticleSound>.instance.PlaySound(ac_explosion[Random.Range(0,ac_explosion.Length)],e_v_rand,e_p_rand,particles[i].position);
				
				float e_t_rand = Random.Range(0.025f,0.01f);
				float e_i_rand = Random.Range(0.5f,1.0f);
				if(ac_crack.Length>0){
					// Crackles start at f_crack_delay and are spaced 0.1 s apart: a delay of 0.2
					// with three crackles gives 0.2, 0.3 and 0.4.
					for(int j = 0;j<n_crack_multi;j++)
					StartCoroutine(Crackle(particles[i].position,(f_crack_delay+j*0.1f)));
				}
			}
			// A lifetime within one frame of startLifetime means the particle was just emitted.
			if(ac_shoot.Length>0 && particles[i].lifetime >= particles[i].startLifetime - Time.deltaTime){
				float s_v_rand = Random.Range(f_shoot_v_max,f_shoot_v_min);
				float s_p_rand = Random.Range(f_shoot_p_max,f_shoot_p_min);
				Manager_Instance<Manager_ParticleSound>.instance.PlaySound(ac_shoot[Random.Range(0,ac_shoot.Length)],s_v_rand,s_p_rand,particles[i].position);
			}
		}
	}
	
	/// <summary>
	/// Inspector ranges sampled per sound for the values passed to PlaySound; the shoot and
	/// explosion p ranges default to 0.
	/// </summary>
	[SerializeField]
	float		f_shoot_p_max	= 0.0f;
	[SerializeField]
	float		f_shoot_p_min	= 0.0f;
	[SerializeField]
	float		f_shoot_v_max;
	[SerializeField]
	float		f_shoot_v_min;
	
	[SerializeField]
	float		f_explsion_p_max	= 0.0f;
	[SerializeField]
	float		f_explsion_p_min	= 0.0f;
	[SerializeField]
	float		f_explsion_v_max;
	[SerializeField]
	float		f_explsion_v_min;
	[SerializeField]
	float		f_explsion_i_max;
	[SerializeField]
	float		f_explsion_i_min;

	[SerializeField]
	float		f_crack_p_max	= 0.0f;
	[SerializeField]
	float		f_crack_p_min	= 0.0f;
	[SerializeField]
	float		f_crack_v_max;
	[SerializeField]
	float		f_crack_v_min;
	[SerializeField]
	float		f_crack_i_max;
	[SerializeField]
	float		f_crack_i_min;
	[SerializeField]
	float		f_crack_delay	= 0.0f;
	/// <summary>
	/// Crackles per dying particle; 0 or less plays none.
	/// </summary>
	[SerializeField]
	int			n_crack_multi;

	/// <summary>
	/// Waits del seconds, then plays a random crack clip at the saved position and asks
	/// Manager_LightControl for a random flash. Vector3 is a struct, so the position is a copy that
	/// stays valid after the particle is gone.
	/// </summary>
	IEnumerator Crackle(Vector3 v3_pos,float del){
		yield return new WaitForSeconds(del);
		float cr_v_rand = Random.Range(f_crack_v_max,f_crack_v_min);
		float cr_p_rand = Random.Range(f_crack_p_max,f_crack_p_min);
		Manager_Instance<Manager_ParticleSound>.instance.PlaySound(ac_crack[Random.Range(0,ac_crack.Length)],cr_v_rand,cr_p_rand,v3_pos);
		
		// The values passed to SetExplosionLight are drawn from 0.01 to 0.015 and from 0.25 to
		// 0.5.
		float r_time = Random.Range(0.015f,0.01f);
		float r_intensity = Random.Range(0.25f,0.5f);
		Manager_Instance<Manager_LightControl>.instance.SetExplosionLight(r_time,r_intensity);
	}
}
