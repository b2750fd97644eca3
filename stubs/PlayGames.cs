// Stand-in for the Google Play Games plug-in: signs the local user in when asked and keeps
// leaderboards and achievements in memory. Its UIs log what they would show.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using GooglePlayGames.BasicApi;

namespace GooglePlayGames.BasicApi
{
    public class PlayGamesClientConfiguration
    {
        public class Builder
        {
            public PlayGamesClientConfiguration Build() { return new PlayGamesClientConfiguration(); }
        }
    }

    public class Achievement
    {
        public bool IsUnlocked;
        public int steps;
    }
}

namespace GooglePlayGames
{
    public class PlayGamesPlatform : ISocialPlatform, ILocalUser
    {
        public static bool DebugLogEnabled;
        public static PlayGamesPlatform Instance { get; internal set; }
        bool signedIn;
        Dictionary<string, long> best = new Dictionary<string, long>();
        Dictionary<string, Achievement> achievements = new Dictionary<string, Achievement>();

        /// <summary>
        /// The configuration is ignored. Each call replaces the instance with a fresh, signed-out
        /// one that has empty scores and achievements.
        /// </summary>
        public static void InitializeInstance(PlayGamesClientConfiguration config) { Instance = new PlayGamesPlatform(); }
        public static PlayGamesPlatform Activate()
        {
            Social.Active = Instance;
            return Instance;
        }

        public ILocalUser localUser { get { return this; } }
        public bool authenticated { get { return signedIn; } }
        /// <summary>
        /// Sign-in always succeeds at once, inside the call, whereas the plug-in signs in
        /// asynchronously and can fail or be cancelled.
        /// </summary>
        public void Authenticate(Action<bool> callback)
        {
            signedIn = true;
            callback(true);
        }
        public void ReportScore(long score, string board, Action<bool> callback)
        {
            if (signedIn) best[board] = Math.Max(score, best.GetValueOrDefault(board));
            callback(signedIn);
        }
        public void ShowLeaderboardUI(string leaderboardId)
        {
            Debug.Log("leaderboard " + leaderboardId + ": best score " + (best.TryGetValue(leaderboardId, out long s) ? s.ToString() : "none"));
        }
        public void ShowAchievementsUI()
        {
            Debug.Log("achievements unlocked: " + string.Join(", ", achievements.Where(a => a.Value.IsUnlocked).Select(a => a.Key)));
        }
        public Achievement GetAchievement(string id)
        {
            if (!achievements.TryGetValue(id, out Achievement a)) achievements[id] = a = new Achievement();
            return a;
        }
        public void UnlockAchievement(string id, Action<bool> callback)
        {
            GetAchievement(id).IsUnlocked = signedIn;
            callback?.Invoke(signedIn);
        }
        public void IncrementAchievement(string id, int steps, Action<bool> callback)
        {
            if (signedIn) GetAchievement(id).steps += steps;
            callback?.Invoke(signedIn);
        }
    }
}
