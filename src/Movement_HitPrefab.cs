/*
 * Spawns at zero size and fully transparent with a random roll. Each frame it grows and fades in
 * until its width passes a random limit of 80 to 99. It then fades out at half speed and destroys
 * itself.
 */
using UnityEngine;

public class Movement_HitPrefab : MonoBehaviour
{
    public float sizespd;
    public float alpspd;
    private float size_lim;
    private bool is_start;

    void Start()
    {
        is_start = true;
        float angle = Random.Range(0, 360);
        transform.localScale = new Vector3(0, 0, 1);
        transform.eulerAngles = new Vector3(0, 0, angle);
        renderer.material.color = new Color(1, 1, 1, 0);
        size_lim = Random.Range(80, 100);
    }

    private void Update()
    {
        if (is_start)
        {
            transform.localScale += new Vector3(sizespd, sizespd, 0);
            renderer.material.color += new Color(0, 0, 0, alpspd);
            // With sizespd 2 and a limit of 90, growth stops after 46 frames at scale 92.
            if (transform.localScale.x > size_lim)
            {
                is_start = false;
            }
        }
        else
        {
            renderer.material.color -= new Color(0, 0, 0, alpspd / 2);
            if (renderer.material.color.a < 0)
                Destroy(gameObject);
        }
    }
}
