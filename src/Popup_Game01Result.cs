/*
 * Result popup for the second game, with the same flow as the first game's. It banks the round's
 * stars, shows the results and shows the restart button only when Manager_Star holds at least
 * rq_star stars.
 */
using UnityEngine;

public class Popup_Game01Result : MonoBehaviour {

	public TextMesh tm_count;
	public TextMesh tm_best;
	public TextMesh tm_star;
	public GameObject obj_restartbtn;
	public int rq_star = 0;
	public bool is_usable = true;

	void OnEnable(){
		is_usable = true;
		Manager_Instance<Manager_Screen>.instance.SetExitable(false);
		// Stars are added before the rq_star check, so stars earned this round can pay for the
		// restart.
		Manager_Instance<Manager_Star>.instance.AddStar(Manager_Instance<Manager_Game01>.instance.nowstar);
		tm_best.text = Manager_Instance<Manager_Game01>.instance.bestcnt.ToString();
		tm_count.text = Manager_Instance<Manager_Game01>.instance.nowcnt.ToString();
		tm_star.text = Manager_Instance<Manager_Game01>.instance.nowstar.ToString();
		SetPopupOpen();
		if(rq_star <= Manager_Instance<Manager_Star>.instance.n_star)
			obj_restartbtn.SetActive(true);
		else
			obj_restartbtn.SetActive(false);
	}
	void Update(){
		// Escape closes with code 2, like the non-restart result button.
		if(Input.GetKeyDown("escape")){
			SetPopupClose(2);
		}
	}
	public void SetPopupOpen(){
		Manager_Instance<Manager_UIMovement>.instance.Result01UIAni(0);
	}
	public void SetPopupClose(int n){
		// Resets the character before the close animation, so every close path, Escape included,
		// puts it back at its start.
		Manager_Instance<Manager_Game01>.instance.ResetChar();
		Manager_Instance<Manager_UIMovement>.instance.Result01UIAni(n);
	}
	void BackToMain(){
		Manager_Instance<Manager_Screen>.instance.SetExitable(true);
		Manager_Instance<Manager_Game01>.instance.BackToMain();
		// Turns off panel 5, the one GameEnd turned on.
		Manager_Instance<Manager_Panel>.instance.SetPanel(5,false);
	}
	void Restart(){
		Manager_Instance<Manager_Game01>.instance.GameReset();
		Manager_Instance<Manager_Panel>.instance.SetPanel(5,false);
	}
}
