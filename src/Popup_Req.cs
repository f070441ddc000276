using UnityEngine;

/// <summary>
/// Holds one callback given through Receive, which replaces any earlier one. BackToMain closes
/// panel 12, allows exit, then runs the callback and clears it so it fires once.
/// </summary>
public class Popup_Req : MonoBehaviour
{
    public delegate void Event();
    public Event del;

    void OnEnable()
    {
        SetPopupOpen();
    }

    void Update()
    {
        if (Input.GetKeyDown("escape"))
        {
            Manager_Instance<Manager_UIMovement>.instance.RequireUIAni(2);
        }
    }

    public void Receive(Event d)
    {
        del = d;
    }

    public void SetPopupOpen()
    {
        Manager_Instance<Manager_Screen>.instance.SetExitable(false);
        Manager_Instance<Manager_UIMovement>.instance.RequireUIAni(0);
    }

    public void BackToMain()
    {
        Manager_Instance<Manager_Panel>.instance.SetPanel(12, false);
        Manager_Instance<Manager_Screen>.instance.SetExitable(true);
        // With no callback set, the popup only closes.
        if(del != null)
        {
            del();
            del = null;
        }
    }
}
