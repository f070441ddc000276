/*
 * Connects the VoiceRepeater on the same object to the character and panel managers: its callbacks
 * switch panels 9, 10 and 11 and the character animation, and Init starts listening only when
 * microphone access is authorized.
 */
using UnityEngine;

public class Manager_Repeat : MonoBehaviour {

    VoiceRepeater repeater;

    void Start()
    {
        Init();
    }

    void Init()
    {
        repeater = GetComponent<VoiceRepeater>();
        repeater.RegisterStartListen(StartListen);
        repeater.RegisterStartTalking(StartTalking);
        repeater.RegisterEndTalking(StopTalking);

        if (!Application.HasUserAuthorization(UserAuthorization.Microphone))
        {
            return;
        }
        repeater.StartTalking();
    }

    void StartListen()
    {
        Manager_Instance<Manager_Character>.instance.PlayAnimation(1);
        Manager_Instance<Manager_Panel>.instance.SetPanel(9, false);
        Manager_Instance<Manager_Panel>.instance.SetPanel(10, true);
    }

    void StartTalking()
    {
        Manager_Instance<Manager_Panel>.instance.SetPanel(10, false);
        Manager_Instance<Manager_Panel>.instance.SetPanel(11, true);
        // This stops the repeater's per-frame listening, so no new recording begins until it is
        // set usable again.
        Manager_Instance<VoiceRepeater>.instance.SetUsable(false);
    }

    void StopTalking()
    {
        Manager_Instance<Manager_Character>.instance.PlayAnimation(0);
    }
}
