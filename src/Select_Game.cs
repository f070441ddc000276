/*
 * Opens the game panel with clip 0 each time it is enabled. Clip 1 plays when a tap's ray first
 * hits obj_black or escape is pressed. BackToMain allows exit, closes panel 8 and then runs the
 * callback from ReceiveDel once.
 */
using UnityEngine;

public class Select_Game : Manager_Instance<Select_Game>
{
    public delegate void Event();
    public Event del;

    public GameObject obj_black;
    private bool is_act;
    public bool is_clickable = true;

    void OnEnable()
    {
        Manager_Instance<Manager_UIMovement>.instance.GamePanelUIAni(0);
        is_clickable = true;       
    }

    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;

            if (Physics.Raycast(ray, out hit, 2000))
            {
                if(hit.collider.gameObject == obj_black)
                {
                    Manager_Instance<Manager_UIMovement>.instance.GamePanelUIAni(1);
                }
            }
        }

        if(Input.GetKeyDown("escape"))
        {
            Manager_Instance<Manager_UIMovement>.instance.GamePanelUIAni(1);
        }
    }

    public void ReceiveDel(Event d)
    {
        del = d;
    }

    /// <summary>
    /// The callback runs after the panel closes and is then cleared, so later calls with no new
    /// ReceiveDel only close the panel.
    /// </summary>
    public void BackToMain()
    {
        Manager_Instance<Manager_Screen>.instance.SetExitable(true);
        Manager_Instance<Manager_Panel>.instance.SetPanel(8, false);
        if (del != null)
        {
            del();
            del = null;
        }
    }
}
