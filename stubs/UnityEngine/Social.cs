/*
 * Stand-in for the engine's social API: Social forwards to the active platform, which
 * PlayGamesPlatform.Activate() sets.
 */
using System;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
    public static class Social
    {
        /// <summary>
        /// Null until set here, so earlier calls throw; Unity supplies a default platform.
        /// </summary>
        public static ISocialPlatform Active;

        public static ILocalUser localUser => Active.localUser;

        public static void ReportScore(long score, string board, Action<bool> callback) => Active.ReportScore(score, board, callback);

        public static void ShowLeaderboardUI() => Active.ShowLeaderboardUI();
    }
}

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        void Authenticate(Action<bool> callback);
    }

    public interface ISocialPlatform
    {
        ILocalUser localUser { get; }

        void ReportScore(long score, string board, Action<bool> callback);

        void ShowLeaderboardUI();
    }
}
