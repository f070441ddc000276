/*
 * At Awake, turns on panel 13, the one Popup_Premium closes, unless is_premium is set.
 */
using UnityEngine;

public class Manager_VIP : Manager_Instance<Manager_VIP>
{
    public bool is_premium;

    void Awake()
    {
        if (!is_premium)
        {
            Manager_Instance<Manager_Panel>.instance.SetPanel(13, true);
        }
    }
}
