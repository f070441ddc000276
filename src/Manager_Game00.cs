/*
 * Runs the first game. GameReset arms a round, and the first click after it plays a one-second
 * ready/go intro. Rope spinning, star spawning and speed-ups then run as coroutines until GameEnd
 * stops them. Counters go to TextMesh labels, and the best score is kept in PlayerPrefs under
 * BestScore_Game00. GameReset must run before a round, because it sets is_start and the starting
 * speed.
 */
using UnityEngine;
using System.Collections;

public class Manager_Game00 : Manager_Instance<Manager_Game00> {
	public GameObject obj_rope;
	public GameObject obj_ready;
	public GameObject obj_go;
	public GameObject obj_black;
	public GameObject obj_star;
	[HideInInspector]
	public Transform t_star_parent;
	[HideInInspector]
	public TextMesh tm_count;
	[HideInInspector]
	public TextMesh tm_bestcnt;
	[HideInInspector]
	public TextMesh tm_starcnt;
	[HideInInspector]
	public int nowcnt = 0;
	[HideInInspector]
	public int bestcnt = 0;
	[HideInInspector]
	public int nowstar = 0;
	/// <summary>
	/// Degrees added to the rope angle each frame; GameReset sets it to starttime and LevelDesign
	/// raises it by lvtime.
	/// </summary>
	[SerializeField]
	float time;
	[SerializeField]
	float rot = 0;
	public float leveltime;
	public float lvtime;
	public float starttime;
	/// <summary>
	/// Seconds between star spawns, kept apart from starttime, which is the starting rope speed.
	/// </summary>
	public float startime;
	/// <summary>
	/// True only between GameReset and the click that starts the intro.
	/// </summary>
	bool is_start;
	bool is_roping;
	void OnEnable(){
		Manager_Instance<Manager_BGM>.instance.BGM_Play(1);
	}
	void Update(){
		// is_start is cleared first so a second click can't start the intro again.
		if(Input.GetMouseButtonDown(0) && is_start){
			is_start = false;
			StartCoroutine("WaitStart");
		}
		if(is_roping){
			// The angle advances per frame, not per second, and the modulo keeps it under 360: for
			// example, 350 plus 20 gives 10.
			rot = (rot+time)%360;
			obj_rope.transform.eulerAngles = new Vector3(rot,0,0);
		}
	}

	IEnumerator WaitStart(){
		Manager_Instance<Manager_EFF>.instance.EFF_Play(11);
		obj_ready.SetActive(false);
		obj_go.SetActive(true);
		yield return new WaitForSeconds(1);
		obj_go.SetActive(false);
		obj_black.SetActive(false);
		Manager_Instance<Manager_Character>.instance.SetGameStatus();
		StartCoroutine(CreateStar());
		// The rope starts turning one second after the intro ends, through WaitGameStart.
		StartCoroutine(WaitGameStart());
		StartCoroutine(LevelDesign());
	}

	public void GameReset(){
		Manager_Instance<Manager_EFF>.instance.EFF_Play(10);
		obj_ready.SetActive(true);
		obj_go.SetActive(false);
		obj_black.SetActive(true);
		// Cancels any pending intro, star spawner or speed-up left from the previous round before
		// the state is reset.
		StopAllCoroutines();
		time = starttime;
		rot = 0;
		obj_rope.transform.eulerAngles = new Vector3(rot,0,0);
		nowstar = 0;
		tm_starcnt.text = nowstar.ToString();
		nowcnt = 0;
		tm_count.text = nowcnt.ToString();
		// PlayerPrefs gives 0 when no best score is saved yet.
		bestcnt = PlayerPrefs.GetInt("BestScore_Game00");
		tm_bestcnt.text = bestcnt.ToString();
		is_roping = false;
		is_start = true;
	}

	IEnumerator WaitGameStart(){
		yield return new WaitForSeconds(1);
		is_roping = true;
	}
	public void GameEnd(){
		Manager_Instance<Manager_EFF>.instance.EFF_Play(2);
		StopAllCoroutines();
		is_roping = false;
		// bestcnt is updated here, before the panel call, and Popup_Game00Result reads it in
		// OnEnable.
		CheckBestScore(nowcnt);
		// The round's count adds to achievement counter 3.
		Manager_Instance<Manager_Achieve>.instance.SetAchieveCount(3,nowcnt);
		Manager_Instance<Manager_Panel>.instance.SetPanel(3,true);
		Manager_Instance<Manager_Google>.instance.PlayAdmob(30.0f);
	}
	
	public void AddCount(){
		nowcnt++;
		tm_count.text = nowcnt.ToString();
	}

	public void BackToMain(){
		Manager_Instance<Manager_Character>.instance.FalseGameObj(0);
		Manager_Instance<Manager_BGM>.instance.BGM_Play(0);
		Manager_Instance<Manager_Google>.instance.PlayAdmob(30.0f);
	}

	void CheckBestScore(int s){
		int t = PlayerPrefs.GetInt("BestScore_Game00");
		// Only a strictly higher score is submitted and saved: with a best of 12, a score of 15 is
		// stored and 12 changes nothing.
		if(s>t){
			Manager_Instance<Manager_Google>.instance.GoogleLeader(0,s);
			PlayerPrefs.SetInt("BestScore_Game00",s);
		}
		bestcnt = PlayerPrefs.GetInt("BestScore_Game00");
	}
	
	public void CountStar(){
		nowstar++;
		tm_starcnt.text = nowstar.ToString();
	}

	IEnumerator CreateStar(){
		yield return new WaitForSeconds(startime);
		// With int arguments, Random.Range returns a whole number from -300 to 299.
		float x = Random.Range(-300,300);
		float y = Random.Range(-300,300);
		
		GameObject obj = Instantiate(obj_star,new Vector3(x,y,-50),transform.rotation) as GameObject;
		obj.transform.parent = t_star_parent;
		// Each star schedules the next, giving one star every startime seconds until the
		// coroutines are stopped.
		StartCoroutine(CreateStar());
	}
	IEnumerator LevelDesign(){
		yield return new WaitForSeconds(leveltime);
		// No upper cap: with starttime 2, lvtime 0.5 and leveltime 10, the rope turns 2.5 degrees
		// per frame after 10 s and 3 after 20 s.
		time += lvtime;
		StartCoroutine(LevelDesign());
	}
}
