/*
 * Spawns a click particle effect at each left click or tap, parents it under t_ccontainer and
 * destroys it after 1.5 seconds; unless one-color mode is on, each click first picks a random
 * color from clr_click for two particle systems.
 */
using UnityEngine;

public class Manager_Input : MonoBehaviour {

    public GameObject obj_click, obj_click_crack, obj_click_main;
    public Color[] clr_click;
    public Transform t_ccontainer;
    public Camera cam;
    [SerializeField]
    bool is_onecolormode;
    [SerializeField]
    float f_alp = 0;

    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            //마우스 Input 인식
            Vector3 mpos = new Vector3(cam.ScreenToWorldPoint(Input.mousePosition).x, cam.ScreenToWorldPoint(Input.mousePosition).y, -900);
            //마우스 포지션 설정
            if (!is_onecolormode)
            {
                // The upper bound is exclusive, so n is 0 to 6 and clr_click needs at least seven
                // entries; the alpha comes from f_alp, whose field default is 0.
                int n = Random.Range(0, 7);
                //파티클 색상 난수 생성
                obj_click_crack.GetComponent<ParticleSystem>().startColor = new Color(clr_click[n].r, clr_click[n].g, clr_click[n].b, f_alp);
                //파티클 색상 배정
                obj_click_main.GetComponent<ParticleSystem>().startColor = new Color(clr_click[n].r, clr_click[n].g, clr_click[n].b, f_alp);
            }
            GameObject particle = Instantiate(obj_click, mpos, this.transform.rotation) as GameObject;
            //파티클 생성
            particle.transform.parent = t_ccontainer;
            //생성된 오브젝트를 Container 아래로 배치
            // 1.5초 후 소멸
            Destroy(particle, 1.5f);
            particle = null;
        }
    }
}
