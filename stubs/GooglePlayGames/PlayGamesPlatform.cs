/*
 * Stand-in for the games-services plug-in's platform. Signing in always succeeds; scores are kept
 * by leaderboard id while someone is signed in, and the leaderboard prints them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
    public class PlayGamesPlatform : ISocialPlatform, ILocalUser
    {
        public static bool DebugLogEnabled;
        static PlayGamesPlatform instance = new PlayGamesPlatform();
        bool signedIn;
        Dictionary<string, long> scores = new Dictionary<string, long>();

        public static PlayGamesPlatform Instance => instance;

        public ILocalUser localUser => this;

        public static PlayGamesPlatform Activate()
        {
            Social.Active = instance;
            return instance;
        }

        /// <summary>
        /// Signing in here always succeeds and calls back at once, unlike the real plug-in, which
        /// goes to the games services and can report failure.
        /// </summary>
        public void Authenticate(Action<bool> callback)
        {
            signedIn = true;
            Console.WriteLine("games services: signed in");
            callback(true);
        }

        public void SignOut()
        {
            signedIn = false;
            Console.WriteLine("games services: signed out");
        }

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            if (signedIn)
            {
                scores[board] = score;
                Console.WriteLine("games services: score " + score + " reported to " + board);
            }
            callback(signedIn);
        }

        public void ShowLeaderboardUI() => Console.WriteLine(signedIn
            ? "games services: leaderboard " + string.Join(", ", scores.Select(pair => pair.Key + " " + pair.Value))
            : "games services: nobody is signed in");
    }
}
