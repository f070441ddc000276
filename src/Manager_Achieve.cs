/*
 * Keeps five achievement counters in PlayerPrefs and loads them in Awake. Adding to a counter
 * reports it once its count reaches the matching n_unlockcnt threshold.
 */
using UnityEngine;

public class Manager_Achieve : Manager_Instance<Manager_Achieve> {
	public int[]	n_unlockcnt;
	int[]		n_ach = new int[5];

	void Awake () {
		for(int i=0;i<n_ach.Length;i++){
			n_ach[i]=(PlayerPrefs.GetInt("Achieve_Cnt"+i.ToString()));
			print(n_ach[i]);
		}
	}
	/// <summary>
	/// n must be 0 to 4 and must also index n_unlockcnt; the new total is saved on every call.
	/// </summary>
	public void SetAchieveCount(int n,int cnt){
		n_ach[n]+=cnt;
		PlayerPrefs.SetInt("Achieve_Cnt"+n.ToString(),n_ach[n]);

		// The Achieve_Cleared flag limits reporting to once: with threshold 50, a count of 48 plus
		// 3 gives 51 and reports, and later additions don't report again.
		if(n_ach[n]>=n_unlockcnt[n] && PlayerPrefs.GetInt("Achieve_Cleared"+n)==0){
			Manager_Instance<Manager_Google>.instance.GoogleAcheieve(n);
			PlayerPrefs.SetInt("Achieve_Cleared"+n,1);
		}
	}
}
