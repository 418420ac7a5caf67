// Stand-in for UnityEngine.Social backed by Google Play Games (a sign-in service): sign-in
// succeeds; reported achievements and scores are kept and printed; the UIs print what is kept.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class LocalUser
    {
        /// <summary>
        /// Sign-in always reports success in this stub, whereas the real service can report
        /// failure.
        /// </summary>
        public void Authenticate(Action<bool> callback) { callback(true); }
    }

    public static class Social
    {
        static readonly Dictionary<string, double> achievements = new Dictionary<string, double>();
        static readonly Dictionary<string, long> scores = new Dictionary<string, long>();

        public static LocalUser localUser { get; } = new LocalUser();

        public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            achievements[achievementID] = progress;
            Console.WriteLine("Achievement " + achievementID + " at " + progress + "%");
            callback(true);
        }

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            scores[board] = scores.TryGetValue(board, out long best) ? Math.Max(best, score) : score;
            Console.WriteLine("Score " + score + " reported to " + board);
            callback(true);
        }

        public static void ShowAchievementsUI()
        {
            Console.WriteLine("Achievements: " + (achievements.Count == 0 ? "none" : string.Join(", ", achievements.Select(a => a.Key + " " + a.Value + "%"))));
        }

        public static void ShowLeaderboardUI()
        {
            Console.WriteLine("Leaderboards: " + (scores.Count == 0 ? "none" : string.Join(", ", scores.Select(s => s.Key + " " + s.Value))));
        }

        internal static void Reset()
        {
            achievements.Clear();
            scores.Clear();
        }
    }
}
