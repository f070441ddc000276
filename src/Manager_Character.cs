/*
 * Drives the owl character. Taps are raycast into tagged colliders, and the current stat decides
 * the result: a reaction clip on ani_this, a jump move on ani_owl, waking from sleep, or an upward
 * push in game 01. A SleepCount coroutine moves it into IS_SLEEP after a quiet spell, and most
 * PlayAnimation calls restart that coroutine. is_right flips on each jump and picks the side clip
 * and the enabled collider. SetGameObj and FalseGameObj swap scene objects and hand control to the
 * game managers.
 */
using UnityEngine;
using System.Collections;

public class Manager_Character : Manager_Instance<Manager_Character>
{
    /// <summary>
    /// Only IS_IDLE, IS_SLEEP and IS_GSTART react to taps in ClickCheck. IS_SLEEP, IS_GSTART and
    /// IS_THROW keep PlayAnimation from restarting the sleep timer.
    /// </summary>
    public enum STATUS
    {
        IS_IDLE,
        IS_JUMP,
        IS_BUTTON,
        IS_THROW,
        IS_SLEEP,
        IS_GAME,
        IS_GSTART
    }

    public AnimationClip[] ani_char;
    public Animation ani_this;
    public Animation ani_owl;

    [HideInInspector]
    public GameObject[] obj_needgame;
    [HideInInspector]
    public GameObject obj_needgame01;
    [HideInInspector]
    public GameObject[] obj_disusegame00;
    [HideInInspector]
    public GameObject obj_hit;
    [HideInInspector]
    public GameObject obj_sleep;
    [HideInInspector]
    public Transform t_body;

    [HideInInspector]
    public BoxCollider col_left;
    [HideInInspector]
    public BoxCollider col_right;

    /// <summary>
    /// Seconds without a timer restart before the owl sleeps; obj_sleep appears after a further 2 ×
    /// time_sleep.
    /// </summary>
    [SerializeField] private float time_sleep;
    /// <summary>
    /// Upward speed given to the rigidbody on each game 01 tap.
    /// </summary>
    [SerializeField] private float spd_jump_game01;
    private bool is_jump, is_sleep;
    /// <summary>
    /// Toggled only by SetJumpCollider. Start's call turns it from its default false to true, so
    /// col_right is enabled first.
    /// </summary>
    private bool is_right;
    private int cnt_walk;
    public STATUS stat;

    private void Start()
    {
        stat = STATUS.IS_IDLE;
        SetJumpCollider();
        // Started by name so that PlayAnimation can stop and restart it with the same string.
        StartCoroutine("SleepCount");
    }

    private void Update()
    {
        // IS_GSTART is not IS_GAME, so this check also handles taps during game start, once each.
        if (stat != STATUS.IS_GAME && Input.GetMouseButtonDown(0))
        {
            ClickCheck(Input.mousePosition);
        }
    }

    /// <summary>
    /// The caller picks n from is_right before the flip here, so the next Tag_Jump tap picks the
    /// other clip (12 after 13, and so on).
    /// </summary>
    void JumpToMove(int n)
    {
        stat = STATUS.IS_JUMP;
        SetJumpCollider();
        PlayMovement(n);
    }

    /// <summary>
    /// The side picks clip 14 or 15. IS_GAME then stops Update from passing taps to ClickCheck.
    /// </summary>
    public void JumpToGame00()
    {
        if(is_right)
        {
            PlayMovement(14);
        }
        else
        {
            PlayMovement(15);
        }

        stat = STATUS.IS_GAME;
    }

    public void JumpToGame01()
    {
        if (is_right)
        {
            PlayMovement(19);
        }
        else
        {
            PlayMovement(20);
        }

        stat = STATUS.IS_GAME;
    }

    public void SetGameStatus()
    {
        stat = STATUS.IS_GSTART;
    }

    /// <summary>
    /// After every call the two colliders are in opposite states.
    /// </summary>
    public void SetJumpCollider()
    {
        is_right = !is_right;
        col_left.enabled = !is_right;
        col_right.enabled = is_right;
    }

    /// <summary>
    /// Every call hides obj_sleep, so any later clip clears the sleep marker. Example: with
    /// time_sleep = 10, a tap at 4 s in IS_IDLE restarts the countdown, so sleep comes at 14 s.
    /// </summary>
    public void PlayAnimation(int n)
    {
        if(stat != STATUS.IS_SLEEP)
        {
            if(stat != STATUS.IS_GSTART && stat != STATUS.IS_THROW)
            {
                StopCoroutine("SleepCount");
                StartCoroutine("SleepCount");
            }
        }
       
        // CrossFade looks the clip up by name, so ani_char[n] must also be a clip on ani_this.
        ani_this.CrossFade(ani_char[n].name);
        obj_sleep.SetActive(false);
    }

    /// <summary>
    /// Touches neither stat nor the sleep timer.
    /// </summary>
    public void PlayMovement(int n)
    {
        ani_owl.clip = ani_char[n];
        ani_owl.Play();
    }

    /// <summary>
    /// stat is set before PlayAnimation(4), so that call does not restart this coroutine. With
    /// time_sleep = 10 the owl sleeps at 10 s and obj_sleep shows at 30 s.
    /// </summary>
    IEnumerator SleepCount()
    {
        yield return new WaitForSeconds(time_sleep);
        stat = STATUS.IS_SLEEP;
        PlayAnimation(4);

        yield return new WaitForSeconds(time_sleep * 2);
        PlayAnimation(2);
        obj_sleep.SetActive(true);
    }

    void SleepSound()
    {
        Manager_Instance<Manager_EFF>.instance.EFF_Play(4);
    }

    /// <summary>
    /// Every third call resets the count and returns to idle; the first and second calls only
    /// count.
    /// </summary>
    void CountToIdle()
    {
        cnt_walk++;
        if(cnt_walk == 3)
        {
            cnt_walk = 0;
            BackToIdle();
        }
    }

    public void BackToIdle()
    {
        stat = STATUS.IS_IDLE;
        PlayAnimation(0);
    }

    /// <summary>
    /// StopAllCoroutines halts SleepCount and AnimationVelocity, so neither fires during the game.
    /// Any n other than 0 goes to game 01.
    /// </summary>
    public void SetGameObj(int n)
    {
        obj_needgame[n].SetActive(true);
        for (int i = 0; i < obj_disusegame00.Length; i++)
        {
            obj_disusegame00[i].SetActive(false);
        }

        StopAllCoroutines();
        if (n == 0)
        {
            Manager_Instance<Manager_UIMovement>.instance.GameUIAni(1);
            Manager_Instance<Manager_Game00>.instance.GameReset();
        }
        else
        {
            Manager_Instance<Manager_UIMovement>.instance.Game01UIAni(1);
            Manager_Instance<Manager_Game01>.instance.GameReset();
        }
    }

    /// <summary>
    /// Plays the exit move for the current side. Only game 01 also snaps the owl back to its local
    /// origin, since its rigidbody velocity and gravity can have moved it.
    /// </summary>
    public void FalseGameObj(int n)
    {
        obj_needgame[n].SetActive(false);
        for (int i = 0; i < obj_disusegame00.Length; i++)
        {
            obj_disusegame00[i].SetActive(true);
        }

        if(n == 0)
        {
            if(is_right)
            {
                PlayMovement(17);
            }
            else
            {
                PlayMovement(18);
            }
        }
        else
        {
            if (is_right)
            {
                PlayMovement(21);
            }
            else
            {
                PlayMovement(22);
            }
            transform.localPosition = Vector3.zero;
        }
        Manager_Instance<Manager_UIMovement>.instance.DownUIAni(0);
    }

    /// <summary>
    /// With is_u true the state becomes IS_GSTART, gravity is on and taps launch the owl; with
    /// false, motion is stopped and gravity is off. Physics.gravity is global, so yg applies to
    /// every rigidbody.
    /// </summary>
    public void SetGame01Stat(bool is_u, float yg)
    {
        StopAllCoroutines();
        if(is_u)
        {
            SetGameStatus();
        }
        else
        {
            rigidbody.velocity = Vector3.zero;
        }

        Physics.gravity = new Vector3(0, yg, 0);
        rigidbody.useGravity = is_u;
    }

    /// <summary>
    /// Restarted by name on each Tag_Game01 tap, so a second tap within 0.5 s cancels the pending
    /// clip 8 and relaunches.
    /// </summary>
    IEnumerator AnimationVelocity()
    {
        rigidbody.velocity = new Vector3(0, spd_jump_game01, 0);
        PlayAnimation(7);
        Manager_Instance<Manager_EFF>.instance.EFF_Play(6);
        yield return new WaitForSeconds(0.5f);
        PlayAnimation(8);
    }

    /// <summary>
    /// Only the first collider within 2000 units counts. In any state other than the three handled
    /// below, the hit is ignored.
    /// </summary>
    void ClickCheck(Vector2 m_pos)
    {
        Ray ray = Camera.main.ScreenPointToRay(m_pos);
        RaycastHit hit;

        if (Physics.Raycast(ray, out hit, 2000))
        {
            if (stat == STATUS.IS_IDLE)
            {
                // Checked before the branch, so every head, body or foot tap in idle adds 1 to
                // achievement counter 2.
                if (hit.collider.tag == "Tag_Head" || hit.collider.tag == "Tag_Body" || hit.collider.tag == "Tag_Foot")
                {
                    Manager_Instance<Manager_Achieve>.instance.SetAchieveCount(2, 1);
                }

                if (hit.collider.CompareTag("Tag_Head"))
                {
                    Manager_Instance<Manager_EFF>.instance.EFF_Play(7);
                    PlayAnimation(1);
                }
                else if (hit.collider.CompareTag("Tag_Body"))
                {
                    Manager_Instance<Manager_EFF>.instance.EFF_Play(8);
                    PlayAnimation(10);
                }
                else if (hit.collider.CompareTag("Tag_Foot"))
                {
                    Manager_Instance<Manager_EFF>.instance.EFF_Play(9);
                    PlayAnimation(6);
                }
                else if (hit.collider.CompareTag("Tag_Jump"))
                {
                    // Clip 12 when is_right is false and 13 when it is true; JumpToMove then flips
                    // is_right.
                    if (!is_right)
                    {
                        JumpToMove(12);
                    }
                    else
                    {
                        JumpToMove(13);
                    }
                }
            }
            else if (stat == STATUS.IS_SLEEP)
            {
                // Any tagged tap wakes the owl, and BackToIdle's PlayAnimation restarts the sleep
                // timer.
                if (hit.collider.CompareTag("Tag_Head") || hit.collider.CompareTag("Tag_Body") ||
                    hit.collider.CompareTag("Tag_Foot") || hit.collider.CompareTag("Tag_Jump")) 
                {
                    BackToIdle();
                }
            }
            else if(stat == STATUS.IS_GSTART)
            {
                if(hit.collider.CompareTag("Tag_Game01"))
                {
                    StopCoroutine("AnimationVelocity");
                    StartCoroutine("AnimationVelocity");
                }
            }
        }
    }
}
