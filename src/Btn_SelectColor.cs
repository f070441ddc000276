/*
 * Button that spends stars to start a fire of the given type. While Manager_FireShot allows
 * clicks, it either pays rq_star and spawns a Movement_UseStar label whose callback creates the
 * fire, or, when stars are short, gives Select_FireColor a callback that opens panel 12 and plays
 * the fire UI animation.
 */
using UnityEngine;

public class Btn_SelectColor : Manager_BtnSetting
{
    public Select_FireColor com_sf;

    public GameObject  obj_ustar;
    public Transform t_parent;

    public int rq_star;
    public int type;

    private void Mouse_Event()
    {
        // is_clickable is cleared after any handled click, so further clicks are ignored until it
        // is set true again.
        if (Manager_Instance<Manager_FireShot>.instance.is_clickable)
        {
            // Type 6 skips the cost and only plays the animation.
            if (type != 6)
            {
                // Example: with rq_star 3 and n_star 5, the stars drop to 2; with n_star 2, the
                // shortfall branch runs instead.
                if (rq_star <= Manager_Instance<Manager_Star>.instance.n_star)
                {
                    Manager_Instance<Manager_Star>.instance.AddStar(-rq_star);

                    // The label appears half the child's height above the button, and its z is
                    // twice the button's z minus 10, so a button at z 0 gives -10.
                    GameObject g = Instantiate(obj_ustar, transform.position + new Vector3(0, T_child.transform.localScale.y / 2, transform.position.z - 10), transform.rotation) as GameObject;
                    g.GetComponent<Movement_UseStar>().Reset(t_parent, -rq_star, mouse_event_sub);
                }
                else
                {
                    com_sf.ReceiveDel(SendDelegate);
                    Manager_Instance<Manager_UIMovement>.instance.FireUIAni(2);
                }               
            }
            else Manager_Instance<Manager_UIMovement>.instance.FireUIAni(2);

            Manager_Instance<Manager_FireShot>.instance.is_clickable = false;
        }
    }

    // 해당 스타트 (type)
    private void mouse_event_sub()
    {
        Manager_Instance<Manager_FireShot>.instance.CreateFire(type);
    }

    private void SendDelegate()
    {
        Manager_Instance<Manager_Panel>.instance.SetPanel(12 , true);
    }


    private void Set_Texture(bool is_nor)
    {
        T_child.renderer.material.color = ChangeTexture(is_nor);
    }
}
