/*
 * Fades a set of objects out. SetAlpha records whether object n is fading and sets its colour,
 * StartAlpha makes one object fully opaque, StopAlpha hides them all, and Update lowers the alpha
 * of each flagged object every frame.
 */
using UnityEngine;

public class Animation_Z : MonoBehaviour
{
    // 잘때 뜨는 거

    public GameObject[] obj_z;

    private bool[] is_alpha = new bool[3];
    public float alp_spd;

    // 하나씩 스타트 , 없앰
    private void SetAlpha(int n , bool is_u , Color c)
    {
        is_alpha[n] = is_u;
        obj_z[n].renderer.material.color = c;
    }

    private void StartAlpha(int n)
    {
        SetAlpha(n, true , new Color(1f,1f,1f,1f));        
    }

    private void StopAlpha()
    {
        for (int a = 0; a < obj_z.Length; a++)
        {
            SetAlpha(a , false , new Color(1f,1f,1f,0f));
        }
    }

    // 하나씩 서서히 처리
    private void Update()
    {
        for(int a = 0; a < obj_z.Length; a++)
        {
            // The fade is a fixed step per frame: with alp_spd 0.02, an opaque object reaches zero
            // alpha after 50 frames.
            if (is_alpha[a]) obj_z[a].renderer.material.color -= new Color(0f, 0f, 0f, alp_spd);
        }
        
    }
}
