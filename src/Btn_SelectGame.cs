/*
 * Button that spends stars to enter a minigame. While Select_Game allows clicks, it either pays
 * rq_star and spawns a Movement_UseStar label whose callback jumps to the game, or, when stars are
 * short, gives Select_Game a callback that opens panel 12. Type 2 only plays the game-panel
 * animation.
 */
using UnityEngine;

public class Btn_SelectGame : Manager_BtnSetting
{
    public GameObject   obj_ustar;
    public Transform t_parent;

    public Select_Game com_sg;

    public int rq_star;
    public int type;

    private bool is_usable;

    private void Mouse_Event()
    {
        // The click gate lives on the Select_Game singleton and is cleared after any handled
        // click.
        if(Manager_Instance<Select_Game>.instance.is_clickable)
        {
            if (type != 2)
            {
                // Example: with rq_star 4 and n_star 4, the stars drop to 0 and the game starts;
                // with n_star 3, the shortfall branch runs instead.
                if (rq_star <= Manager_Instance<Manager_Star>.instance.n_star)
                {
                    Manager_Instance<Manager_Star>.instance.AddStar(-rq_star);

                    // As in Btn_SelectColor, the z offset is the button's own z minus 10, added to
                    // that z.
                    GameObject g = Instantiate(obj_ustar, transform.position + new Vector3(0, T_child.transform.localScale.y / 2, transform.position.z - 10), transform.rotation) as GameObject;
                    g.GetComponent<Movement_UseStar>().Reset(t_parent, -rq_star, mouse_event_sub);
                }
                else
                {
                    com_sg.ReceiveDel(SendDelegate);
                    Manager_Instance<Manager_UIMovement>.instance.GamePanelUIAni(1);
                }

            }
            else Manager_Instance<Manager_UIMovement>.instance.GamePanelUIAni(1);

            Manager_Instance<Select_Game>.instance.is_clickable = false;
        }
    }

    // 각 게임에 따라 타입 씀
    private void mouse_event_sub()
    {
        // Only type 0 goes to game 00, and every other type that reaches this method goes to game
        // 01.
        if (type == 0) Manager_Instance<Manager_Character>.instance.JumpToGame00();
        else           Manager_Instance<Manager_Character>.instance.JumpToGame01();

        Manager_Instance<Manager_UIMovement>.instance.DownUIAni(1);
        Manager_Instance<Manager_UIMovement>.instance.GamePanelUIAni(1);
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
