/*
 * Runs one shot at a time. CreateFire spawns a copy of prefab n under this object and destroys it
 * after time seconds. Over the same span, the UI, camera and character switch into the shot view
 * and back. is_usable blocks new shots and escape in between.
 */
using UnityEngine;
using System.Collections;

public class Manager_FireShot : Manager_Instance<Manager_FireShot>
{
    public Select_FireColor com_sfc;
    public Btn_SliderSide com_bs;

    [HideInInspector]
    public GameObject[] obj_fire;
    public GameObject obj_black;

    public float time;
    public bool is_clickable = true;
    private bool is_usable = true;

    private void OnEnable()
    {
        SetUsable(true);
        is_clickable = true;
    }

    private void Update()
    {
        // While a shot runs, clip 1 is requested on the character every frame.
        if(!is_usable)
        {
            Manager_Instance<Manager_Character>.instance.PlayAnimation(1);
        }

        if(Input.GetKeyDown("escape") && is_usable)
        {
            Manager_Instance<Manager_UIMovement>.instance.FireUIAni(2);
        }
    }

    /// <summary>
    /// A call during a running shot is ignored. The copy takes the prefab's world position and
    /// rotation.
    /// </summary>
    public void CreateFire(int n)
    {
        if(is_usable)
        {
            is_usable = false;
            GameObject obj_instance = Instantiate(obj_fire[n], obj_fire[n].transform.position, obj_fire[n].transform.rotation) as GameObject;
            obj_instance.transform.parent = transform;
            Destroy(obj_instance, time);
            StartCoroutine(WaitUsable());
        }
    }

    /// <summary>
    /// Disabling com_sfc stops its Update, so backdrop taps cannot close the panel mid-shot.
    /// </summary>
    void SetUsable(bool is_u)
    {
        is_usable = is_u;
        obj_black.SetActive(is_u);
        if(is_u)
        {
            Manager_Instance<Manager_UIMovement>.instance.FireUIAni(1);
        }
        else
        {
            Manager_Instance<Manager_UIMovement>.instance.FireUIAni(0);
        }
        com_sfc.enabled = is_u;
    }

    IEnumerator WaitUsable()
    {
        // 0/false/25/1 enter the shot view and 1/true/26/0 leave it.
        s_waitusable(0, false, 25, 1);
        com_bs.SetSlider(com_bs.tex_open, 1);
        // Same delay as the Destroy in CreateFire, so the view returns as the copy is removed.
        yield return new WaitForSeconds(time);
        s_waitusable(1, true, 26, 0);
        is_clickable = true;
    }

    private void s_waitusable(int n_camera, bool is_u, int n_move, int n_down)
    {
        SetUsable(is_u);
        Manager_Instance<Manager_UIMovement>.instance.DownUIAni(n_down);
        Manager_Instance<Manager_UIMovement>.instance.CameraAni(n_camera);
        Manager_Instance<Manager_Character>.instance.PlayMovement(n_move);
    }
}
