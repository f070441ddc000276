/*
 * Plays sound effects by index from a serialized clip array on one AudioSource, stopping whatever
 * that source was playing first.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class Manager_EFF : Manager_Instance<Manager_EFF> {

    [SerializeField]
    AudioClip[] a_clip;

    AudioSource as_this;

    float f_volume;

    void Awake()
    {
        as_this = GetComponent<AudioSource>();
        f_volume = as_this.volume;
    }

    public void EFF_Play(int n)
    {
        as_this.Stop();
        as_this.PlayOneShot(a_clip[n]);
    }

    public void EFF_Volume(float vol)
    {
        // Any value above 1 restores the volume the source had in Awake.
        if (vol > 1f) as_this.volume = f_volume;
        else as_this.volume = vol;
    }
}
