// Stand-in for the sign-in service plugin: it keeps the signed-in state, the unlocked
// achievements and each leaderboard's best score in memory and prints each call.
using System.Collections.Generic;
using GooglePlayGames.BasicApi;
using UnityEngine;

namespace GooglePlayGames.BasicApi
{
    /// <summary>What the service holds for the player.</summary>
    public static class PlayerRecord
    {
        public static bool signedIn;
        public static List<string> achievements = new List<string>();
        public static Dictionary<string, long> scores = new Dictionary<string, long>();
    }
}

namespace GooglePlayGames
{
    public static class GPGSUnityPlugin
    {
        public static void EnableDebugLog(bool on) { Debug.Log("[sign-in] debug log " + on); }
        public static void StartPlay(bool on) { Debug.Log("[sign-in] start play " + on); }
        public static void StartConnections() { Debug.Log("[sign-in] connecting"); }
        public static void BeginUserInitiatedSignIn()
        {
            PlayerRecord.signedIn = true;
            Debug.Log("[sign-in] signed in");
        }
        public static void UnlockAchievement(string id)
        {
            if (!PlayerRecord.achievements.Contains(id)) PlayerRecord.achievements.Add(id);
            Debug.Log("[sign-in] achievement unlocked: " + id);
        }
        public static void SubmitScore(string board, long score)
        {
            long best;
            if (!PlayerRecord.scores.TryGetValue(board, out best) || score > best) PlayerRecord.scores[board] = score;
            Debug.Log("[sign-in] score " + score + " to " + board);
        }
        public static void ShowAchievements()
        {
            Debug.Log("[sign-in] achievements: " + string.Join(", ", PlayerRecord.achievements));
        }
        public static void ShowLeaderboards()
        {
            List<string> rows = new List<string>();
            foreach (KeyValuePair<string, long> s in PlayerRecord.scores) rows.Add(s.Key + " " + s.Value);
            Debug.Log("[sign-in] leaderboards: " + string.Join(", ", rows));
        }
    }
}
