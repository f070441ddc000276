/*
 * Flashes lt_this for time seconds at the given intensity, in a colour drawn at random from
 * col_lt. Random.Range with ints excludes Length, so every entry can be drawn.
 */
using UnityEngine;
using System.Collections;

public class Manager_LightControl : Manager_Instance<Manager_LightControl>
{
    public Color[] col_lt;
    public Light lt_this;

    public void SetExplosionLight(float time, float intense)
    {
        StartCoroutine(WaitAnimation(time, intense));
    }

    IEnumerator WaitAnimation(float time, float intense)
    {
        lt_this.enabled = true;
        lt_this.color = col_lt[Random.Range(0, col_lt.Length)];
        lt_this.intensity = intense;
        yield return new WaitForSeconds(time);
        lt_this.enabled = false;
    }
}
