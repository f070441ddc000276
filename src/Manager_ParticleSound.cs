/*
 * Plays positioned sounds over a pool of n_ac AudioSource children created in Start, taking the
 * next channel in turn for each call so that up to n_ac sounds can overlap.
 */
using UnityEngine;

public class Manager_ParticleSound : Manager_Instance<Manager_ParticleSound> {

    public AudioSource[] as_channel;
    [SerializeField]
    int n_channel, n_ac = 10;
    [SerializeField]
    bool is_linear;
    [SerializeField]
    float f_mvolume = 0.5f, f_svolume = 1f;

    void Start()
    {
        AddChannels();
    }
   
    void AddChannels()
    {
        as_channel = new AudioSource[n_ac];

        if (as_channel.Length <= n_ac) //Create AudioSource in Hierarchy
        {
            for (int i = 0; i < n_ac; i++)
            {
                GameObject newChannel = new GameObject(); 
                newChannel.AddComponent<AudioSource>(); 
                newChannel.name = "AudioChannel " + i;
                newChannel.transform.parent = this.transform;

                as_channel[i] = newChannel.GetComponent<AudioSource>();
                if (is_linear) as_channel[i].rolloffMode = AudioRolloffMode.Linear;
            }
        }
    }

    public void PlaySound(AudioClip ac, float f_v, float f_f, Vector3 v3_pos)
    {
        // n_channel starts at 0 and is advanced before use, so with 10 channels the calls use
        // channels 1 to 9, then wrap to 0.
        if (n_channel < as_channel.Length - 1)
            n_channel = n_channel + 1;
        else
            n_channel = 0;

        as_channel[n_channel].clip = ac;
        // The final volume is the per-call volume times f_mvolume and f_svolume; for example 0.8
        // with the defaults gives 0.8 x 0.5 x 1 = 0.4.
        as_channel[n_channel].audio.volume = f_v * f_mvolume * f_svolume;
        as_channel[n_channel].audio.pitch = f_f;
        as_channel[n_channel].transform.position = v3_pos;
        as_channel[n_channel].audio.Play();
    }

    void StopAll()
    {
        for (int i = 0; i < as_channel.Length; i++)
        {
            as_channel[i].Stop();
        }
    }
}
