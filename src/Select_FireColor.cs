/*
 * A tap whose ray first hits obj_black plays fire UI clip 2, but only while
 * Manager_FireShot.is_clickable is true. Manager_FireShot disables this component during a shot,
 * which stops these checks. BackToMain allows exit, closes panel 7 and runs a pending callback
 * once.
 */
using UnityEngine;

public class Select_FireColor : MonoBehaviour
{
    public delegate void Event();
    public Event del;

    public GameObject obj_black;
    private bool is_act;
    
    void Update()
    {
        if(Input.GetMouseButtonDown(0))
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;

            if(Physics.Raycast(ray, out hit, 2000))
            {
                if (hit.collider.gameObject == obj_black && Manager_Instance<Manager_FireShot>.instance.is_clickable)
                {
                    Manager_Instance<Manager_UIMovement>.instance.FireUIAni(2);
                }
            }
        }
    }
    public void ReceiveDel(Event d)
    {
        del = d;
    }

    void BackToMain()
    {
        Manager_Instance<Manager_Screen>.instance.SetExitable(true);
        Manager_Instance<Manager_Panel>.instance.SetPanel(7, false);
        if (del != null)
        {
            del();
            del = null;
        }
    }
}
