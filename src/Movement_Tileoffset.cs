using UnityEngine;

public class Movement_Tileoffset : MonoBehaviour
{
    public float f_spd;

	// Update is called once per frame
	void Update ()
    {
        // Offset grows without bound; large Time.time values lose float precision.
        float offset = Time.time * f_spd;
        renderer.material.mainTextureOffset = new Vector2(offset, renderer.material.mainTextureOffset.y);
	}
}
