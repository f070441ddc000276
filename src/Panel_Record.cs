/*
 * Mutes music, background sound and effects while active, and sets all three to 2 on disable. With
 * is_text false, it shows a wait prompt and opens the record UI. After one second it enables
 * VoiceRepeater, and a tap or escape plays the closing animation. With is_text true, it blocks
 * exit and cycles trailing dots after the text.
 */
using UnityEngine;
using System.Collections;

public class Panel_Record : MonoBehaviour
{
    public TextMesh tm_this;
    /// <summary>
    /// Chooses between the prompt behaviour and the dotted-text behaviour.
    /// </summary>
    public bool is_text;
    private string text = "Hearing your voice";
    private string dot = ".";
    private string dots;

    private int anicnt;
    
    void OnEnable()
    {
        Manager_Instance<Manager_BGM>.instance.BGM_Volume(0f);
        Manager_Instance<Manager_BGS>.instance.BGS_Volume(0f);
        Manager_Instance<Manager_EFF>.instance.EFF_Volume(0f);
        StartCoroutine(WaitOnEnable());
    }

    IEnumerator WaitOnEnable()
    {
        if (!is_text)
        {
            tm_this.text = "Please wait a seconds";
            Manager_Instance<Manager_UIMovement>.instance.RecordUIAni(0);
        }
        else
        {
            Reset();
            StartCoroutine(WaitTextAni());
            Manager_Instance<Manager_Screen>.instance.SetExitable(false);
        }
        yield return new WaitForSeconds(1f);

        if (!is_text)
        {
            tm_this.text = "Talk Here";
            Manager_Instance<VoiceRepeater>.instance.SetUsable(true);
        }
    }

    /// <summary>
    /// In text mode, VoiceRepeater is switched off here; in prompt mode, BackToMain does it.
    /// </summary>
    void OnDisable()
    {
        if(is_text)
        {
            Manager_Instance<VoiceRepeater>.instance.SetUsable(false);
        }
        Manager_Instance<Manager_Screen>.instance.SetExitable(true);
        Manager_Instance<Manager_BGM>.instance.BGM_Volume(2f);
        Manager_Instance<Manager_BGS>.instance.BGS_Volume(2f);
        Manager_Instance<Manager_EFF>.instance.EFF_Volume(2f);
    }

    void Update()
    {
        if (Input.GetMouseButtonDown(0) && !is_text)
        {
            Manager_Instance<Manager_UIMovement>.instance.RecordUIAni(2);
        }

        if(Input.GetKeyDown("escape") && !is_text)
        {
            Manager_Instance<Manager_UIMovement>.instance.RecordUIAni(2);
        }

    }

	void BackToMain()
    {
        Manager_Instance<VoiceRepeater>.instance.SetUsable(false);
        gameObject.SetActive (false);
	}

    /// <summary>
    /// Clears the dots and the count, so each activation starts with the bare text.
    /// </summary>
    void Reset()
    {
        dots = string.Empty;
        dot = string.Empty;
        anicnt = 0;
        tm_this.text = text + dots;
    }

    /// <summary>
    /// Reruns itself every 0.25 s until the object is disabled, which stops it. anicnt goes 1, 2,
    /// 3, 4, 5, 0, so the text shows one to five dots and then none, a six-step cycle.
    /// </summary>
    IEnumerator WaitTextAni()
    {
        yield return new WaitForSeconds(0.25f);
        dots = string.Empty;
        dot = string.Empty;

        if (anicnt != 5)
        {
            anicnt++;
        }
        else
        {
            anicnt = 0;
        }

        for(int i=0; i<anicnt; i++)
        {
            dot += ".";
            dots = dot;
        }

        tm_this.text = text + dots;

        StartCoroutine(WaitTextAni());
    }

}
