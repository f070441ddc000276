/*
 * Shows or hides one of the obj_panel objects by its index.
 */
using UnityEngine;

public class Manager_Panel : Manager_Instance<Manager_Panel> {

    public GameObject[] obj_panel;

    public void SetPanel(int n, bool is_act)
    {
        obj_panel[n].SetActive(is_act);
    }
}
