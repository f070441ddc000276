/*
 * Floating star-amount label. Reset parents it, shows the signed amount and stores a callback, and
 * DestroyThis runs that callback, if any, before removing the object.
 */
using UnityEngine;

public class Movement_UseStar : MonoBehaviour
{
    public delegate void Event();
    public Event del;

    public TextMesh tm_this;

	private void Start ()
    {
        Manager_Instance<Manager_EFF>.instance.EFF_Play(1);
    }

    // 없어짐
    private void DestroyThis()
    {
        if(del != null) del();
        Destroy(this.gameObject);
    }

    // 재시작
    public void Reset(Transform t , int n , Event d)
    {
        transform.parent = t;
        // Positive amounts get a plus sign, negative ones already print their minus, and zero
        // prints as 0.
        if (n > 0) tm_this.text = "+" + n.ToString();
        else       tm_this.text =       n.ToString();
        del = d;
    }
}
