/*
 * Runs the second game. GameReset clears obstacles and counters and arms a round, and the first
 * click plays a one-second intro. After that, obstacles spawn every time seconds while LevelDesign
 * shortens that gap. Obstacles and stars report through CountPass and CountStar, and Check_DeadCol
 * calls GameEnd. Movement_Obs reads is_dead each frame to stop scrolling after death.
 */
using UnityEngine;
using System.Collections;

public class Manager_Game01 : Manager_Instance<Manager_Game01> {
	[HideInInspector]
	public GameObject	obj_char;
	[HideInInspector]
	public GameObject	obj_back;
	[HideInInspector]
	public GameObject	obj_obs;
	[HideInInspector]
	public GameObject	obj_ready;
	[HideInInspector]
	public GameObject	obj_go;
	[HideInInspector]
	public GameObject	obj_black;
	[HideInInspector]
	public TextMesh		tm_count;
	[HideInInspector]
	public TextMesh		tm_bestcnt;
	[HideInInspector]
	public TextMesh		tm_starcnt;
	[HideInInspector]
	public Transform	t_obs_parent;
	[HideInInspector]
	public int			nowcnt = 0;
	[HideInInspector]
	public int			bestcnt = 0;
	[HideInInspector]
	public int			nowstar = 0;
	/// <summary>
	/// Set by GameEnd and cleared by GameReset; while it is true, obstacles stop moving.
	/// </summary>
	[HideInInspector]
	public bool			is_dead = false;
	/// <summary>
	/// Spawn height spans -limypos+50 to limypos+50.
	/// </summary>
	public float limypos;
	/// <summary>
	/// Seconds between obstacle spawns; starts at starttime on each reset.
	/// </summary>
	float time;
	public float starttime;
	public float lvtime;
	public float leveltime;
	bool is_start;
	void OnEnable(){
		Manager_Instance<Manager_BGM>.instance.BGM_Play(2);
	}
	void Update(){
		// is_start is cleared first so only one intro runs per reset.
		if(Input.GetMouseButtonDown(0) && is_start){
			is_start = false;
			StartCoroutine("WaitStart");
		}
	}
	IEnumerator WaitStart(){
		Manager_Instance<Manager_EFF>.instance.EFF_Play(11);
		obj_ready.SetActive(false);
		obj_go.SetActive(true);
		yield return new WaitForSeconds(1);
		obj_go.SetActive(false);
		obj_back.SetActive(true);
		obj_black.SetActive(false);
		Manager_Instance<Manager_Character>.instance.SetGame01Stat(true,-1308);
		StartCoroutine(CreateObs());
		StartCoroutine(LevelDesign());
	}
	public void GameReset(){
		Manager_Instance<Manager_EFF>.instance.EFF_Play(10);
		obj_ready.SetActive(true);
		obj_go.SetActive(false);
		obj_back.SetActive(false);
		obj_black.SetActive(true);
		// Coroutines are stopped before obstacles are cleared, so no spawner from the last round
		// adds more afterwards.
		StopAllCoroutines();
		DestroyAllObs();
		time = starttime;
		nowstar = 0;
		tm_starcnt.text = nowstar.ToString();
		nowcnt = 0;
		tm_count.text = nowcnt.ToString();
		bestcnt = PlayerPrefs.GetInt("BestScore_Game01");
		tm_bestcnt.text = bestcnt.ToString();
		ResetChar();
		is_dead = false;
		is_start = true;
	}
	void DestroyAllObs(){
		// Only active objects tagged Tag_Obs are found and destroyed.
		GameObject[] objs = GameObject.FindGameObjectsWithTag("Tag_Obs");
		foreach(GameObject o in objs){
			Destroy(o);
		}
	}
	/// <summary>
	/// Puts the character back at local (0,0,-100) and plays animation 0. Called on reset, on
	/// return to main and when the result popup closes.
	/// </summary>
	public void ResetChar(){
		Manager_Instance<Manager_Character>.instance.PlayAnimation(0);
		obj_char.transform.localPosition = new Vector3(0,0,-100);
	}

	IEnumerator CreateObs(){
		// Spawns first and then waits, so an obstacle appears as soon as the round starts.
		GameObject obj = Instantiate(obj_obs) as GameObject;
		// Float Random.Range includes both ends: limypos 200 gives y from -150 to 250.
		obj.transform.position = new Vector3(400,Random.Range(-limypos+50,limypos+50),-5);
		obj.transform.parent = t_obs_parent;
		
		// time is read on every cycle, so LevelDesign's changes apply from the next spawn.
		yield return new WaitForSeconds(time);
		StartCoroutine(CreateObs());
	}
	public void CountPass(){
		nowcnt++;
		tm_count.text = nowcnt.ToString();
	}
	public void CountStar(){
		nowstar++;
		tm_starcnt.text = nowstar.ToString();
	}
	public void GameEnd(){
		// Spawning and scrolling stop first. The best score is then saved before the panel call,
		// because Popup_Game01Result reads bestcnt in OnEnable.
		StopAllCoroutines();
		obj_back.SetActive(false);
		Manager_Instance<Manager_EFF>.instance.EFF_Play(2);
		Manager_Instance<Manager_Character>.instance.SetGame01Stat(false,-98.1f);
		is_dead = true;
		CheckBestScore(nowcnt);
		// The pass count adds to achievement counter 4.
		Manager_Instance<Manager_Achieve>.instance.SetAchieveCount(4,nowcnt);
		Manager_Instance<Manager_Panel>.instance.SetPanel(5,true);
		Manager_Instance<Manager_Google>.instance.PlayAdmob(30.0f);
	}

	public void BackToMain(){
		ResetChar();
		Manager_Instance<Manager_Character>.instance.SetGame01Stat(false,-98.1f);
		Manager_Instance<Manager_Character>.instance.FalseGameObj(1);
		Manager_Instance<Manager_BGM>.instance.BGM_Play(0);
		Manager_Instance<Manager_Google>.instance.PlayAdmob(30.0f);
	}
	void CheckBestScore(int s){
		int t = PlayerPrefs.GetInt("BestScore_Game01");
		// Only a strictly higher score is submitted to leaderboard 1 and saved; a tie keeps the
		// stored value.
		if(s>t){
			Manager_Instance<Manager_Google>.instance.GoogleLeader(1,s);
			PlayerPrefs.SetInt("BestScore_Game01",s);
		}
		bestcnt = PlayerPrefs.GetInt("BestScore_Game01");
	}
	IEnumerator LevelDesign(){
		// With starttime 2 and lvtime 0.5, the gaps go 2, 1.5, 1, 0.5 and then hold at 0.5.
		yield return new WaitForSeconds(leveltime);
		// Spawn gap shrinks by lvtime each leveltime while it is more than lvtime, so it never
		// reaches zero.
		if(time > lvtime) time -= lvtime;
		StartCoroutine(LevelDesign());
	}
}
