/*
 * Result popup for the first game. Each time it is enabled, it re-arms its buttons, blocks exiting
 * through Manager_Screen and banks the round's stars into Manager_Star. It then shows count, best
 * and stars, plays the open animation, and shows the restart button only if enough stars are held.
 */
using UnityEngine;

public class Popup_Game00Result : MonoBehaviour {

	public TextMesh tm_count;
	public TextMesh tm_best;
	public TextMesh tm_star;
	public GameObject obj_restartbtn;
	public int rq_star = 0;
	public bool is_usable = true;

	void OnEnable(){
		is_usable = true;
		Manager_Instance<Manager_Screen>.instance.SetExitable(false);
		// Stars are banked before the rq_star check, so this round's stars count toward the
		// restart cost: 3 held plus 2 earned meets an rq_star of 5.
		Manager_Instance<Manager_Star>.instance.AddStar(Manager_Instance<Manager_Game00>.instance.nowstar);
		tm_star.text = Manager_Instance<Manager_Game00>.instance.nowstar.ToString();
		tm_best.text = Manager_Instance<Manager_Game00>.instance.bestcnt.ToString();
		tm_count.text = Manager_Instance<Manager_Game00>.instance.nowcnt.ToString();
		SetPopupOpen();
		if(rq_star<=Manager_Instance<Manager_Star>.instance.n_star)
			obj_restartbtn.SetActive(true);
		else
			obj_restartbtn.SetActive(false);
	}
	void Update(){
		// Escape closes with code 2, the same code as the non-restart result button.
		if(Input.GetKeyDown("escape")){
			SetPopupClose(2);
		}
	}
	public void SetPopupOpen(){
		Manager_Instance<Manager_UIMovement>.instance.ResultUIAni(0);
	}
	public void SetPopupClose(int n){
		Manager_Instance<Manager_UIMovement>.instance.ResultUIAni(n);
	}
	/// <summary>
	/// Re-enables exiting, returns to main and turns off panel 3, the one GameEnd turned on.
	/// </summary>
	void BackToMain(){
		Manager_Instance<Manager_Screen>.instance.SetExitable(true);
		Manager_Instance<Manager_Game00>.instance.BackToMain();
		Manager_Instance<Manager_Panel>.instance.SetPanel(3,false);
	}
	void Restart(){
		// Resets the round before the panel is turned off, so the ready state is set up while the
		// popup closes.
		Manager_Instance<Manager_Game00>.instance.GameReset();
		Manager_Instance<Manager_Panel>.instance.SetPanel(3,false);
	}
}
