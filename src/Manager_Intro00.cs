/*
 * Runs the intro as a coroutine: it shows the first logo for f_scenetime seconds, hides it, shows
 * the second for the same time, then enables obj_main and disables obj_intro.
 */
using UnityEngine;
using System.Collections;

public class Manager_Intro00 : MonoBehaviour
{
    // 인트로 들만 모아둠

    public GameObject   obj_intro;
    public GameObject    obj_main;
    public GameObject    obj_valdelin;
    public GameObject obj_raging;
    [SerializeField]
    private float f_scenetime;

    private IEnumerator Start()
    {
        obj_valdelin.SetActive(true);
        yield return new WaitForSeconds(f_scenetime);
        obj_valdelin.SetActive(false);

        obj_raging.SetActive(true);
        // The whole intro lasts twice f_scenetime, so 3 seconds per logo gives 6 seconds.
        yield return new WaitForSeconds(f_scenetime);

        obj_main.SetActive(true);
        obj_intro.SetActive(false);
    }

}
