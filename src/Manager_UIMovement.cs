/*
 * Plays UI and camera animations. Each method puts clip n from one array onto one Animation and
 * plays it from the start. Many popups share ac_result, so an index means the same slot for all of
 * them; the popups here pass 0 when they open and 2 on escape.
 */
using UnityEngine;

public class Manager_UIMovement : Manager_Instance<Manager_UIMovement>
{
    public Animation ani_down;
    public Animation ani_game;
    public Animation ani_game01;
    public Animation ani_touch_fire;
    public Animation ani_top_slider;
    public Animation ani_game00_result;
    public Animation ani_game01_result;
    public Animation ani_quitpopup;
    public Animation ani_camera;
    public Animation ani_shoppopup;
    public Animation ani_gamepanel;
    public Animation ani_repeat;
    public Animation ani_record;
    public Animation ani_req;
    public Animation ani_pre;
    /// <summary>
    /// An n past the end of an array throws IndexOutOfRangeException before anything plays.
    /// </summary>
    public AnimationClip[] ac_move;
    public AnimationClip[] ac_game;
    public AnimationClip[] ac_fire;
    public AnimationClip[] ac_ball;
    public AnimationClip[] ac_result;
    public AnimationClip[] ac_camera;
    public AnimationClip[] ac_gpanel;
    public AnimationClip[] ac_slider;

    /// <summary>
    /// Manager_FireShot passes 1 when entering the shot view and 0 when leaving it;
    /// Manager_Character passes 0 when a game ends.
    /// </summary>
    public void DownUIAni(int n)
    {
        ani_down.clip = ac_move[n];
        ani_down.Play();
    }

    public void GameUIAni(int n)
    {
        ani_game.clip = ac_game[n];
        ani_game.Play();
    }

    /// <summary>
    /// Uses ac_game like GameUIAni, but on the game 01 Animation.
    /// </summary>
    public void Game01UIAni(int n)
    {
        ani_game01.clip = ac_game[n];
        ani_game01.Play();
    }

    /// <summary>
    /// Manager_FireShot sends 1 when shots become available, 0 while one runs, and 2 on escape.
    /// </summary>
    public void FireUIAni(int n)
    {
        ani_touch_fire.clip = ac_fire[n];
        ani_touch_fire.Play();
    }

    public void ResultUIAni(int n)
    {
        ani_game00_result.clip = ac_result[n];
        ani_game00_result.Play();
    }

    public void Result01UIAni(int n)
    {
        ani_game01_result.clip = ac_result[n];
        ani_game01_result.Play();
    }

    public void QuitUIAni(int n)
    {
        ani_quitpopup.clip = ac_result[n];
        ani_quitpopup.Play();
    }

    /// <summary>
    /// Manager_FireShot sends 0 on entering the shot view and 1 on leaving it.
    /// </summary>
    public void CameraAni(int n)
    {
        ani_camera.clip = ac_camera[n];
        ani_camera.Play();
    }

    public void ShopUIAni(int n)
    {
        ani_shoppopup.clip = ac_result[n];
        ani_shoppopup.Play();
    }

    public void GamePanelUIAni(int n)
    {
        ani_gamepanel.clip = ac_gpanel[n];
        ani_gamepanel.Play();
    }

    public void RecordUIAni(int n)
    {
        ani_record.clip = ac_result[n];
        ani_record.Play();
    }

    public void RepeatUIAni(int n)
    {
        ani_repeat.clip = ac_result[n];
        ani_repeat.Play();
    }

    public void SliderUIAni(int n)
    {
        ani_top_slider.clip = ac_slider[n];
        ani_top_slider.Play();
    }

    public void RequireUIAni(int n)
    {
        ani_req.clip = ac_result[n];
        ani_req.Play();
    }

    public void PremiumUIAni(int n)
    {
        ani_pre.clip = ac_result[n];
        ani_pre.Play();
    }
}
