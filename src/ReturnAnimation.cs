/*
 * Forwards calls to the Manager_Character and Manager_EFF instances. An object holding only this
 * component can therefore trigger character clips, game 0 or game 1 setup, a return to idle, and
 * effects.
 */
using UnityEngine;

public class ReturnAnimation : MonoBehaviour {
    public void Playani(int n)
    {
        Manager_Instance<Manager_Character>.instance.PlayAnimation(n);
    }

    public void SetGame()
    {
        Manager_Instance<Manager_Character>.instance.SetGameObj(0);
    }

    public void SetGame01()
    {
        Manager_Instance<Manager_Character>.instance.SetGameObj(1);
    }

    public void Back()
    {
        Manager_Instance<Manager_Character>.instance.BackToIdle();
    }

    public void EffPlay(int n)
    {
        Manager_Instance<Manager_EFF>.instance.EFF_Play(n);
    }
}
