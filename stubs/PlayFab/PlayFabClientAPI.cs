// Stand-in for the PlayFab client SDK and its service: an in-memory service held by a hidden object,
// answering each request on a later frame, as a web request's answer would come.
using System;
using System.Collections.Generic;
using System.Linq;
using PlayFab.ClientModels;
using UnityEngine;

namespace PlayFab
{
    public static class PlayFabSettings
    {
        public static string TitleId;
    }

    public class PlayFabError
    {
    }

    public static class PlayFabClientAPI
    {
        class Account
        {
            public string DisplayName;
            public readonly Dictionary<string, int> Statistics = new Dictionary<string, int>();
        }

        class Service : MonoBehaviour
        {
            public readonly Dictionary<string, Account> accounts = new Dictionary<string, Account>();
            public Account player;
            public List<Action> answers = new List<Action>();

            void Update()
            {
                var due = answers;
                answers = new List<Action>();
                foreach (var answer in due) answer();
            }
        }

        static Service service;

        static void Later(Action answer)
        {
            if (service == null) service = new GameObject("[PlayFab]").AddComponent<Service>();
            service.answers.Add(answer);
        }

        static void Answer(ErrorCallback errorCallback, Action<Account> answer) => Later(() =>
        {
            if (service.player == null) errorCallback(new PlayFabError());
            else answer(service.player);
        });

        public static bool IsClientLoggedIn() => service != null && service.player != null;

        /// <summary>
        /// Logs in the account of this device; CreateAccount makes it on the first login.
        /// </summary>
        public static void LoginWithAndroidDeviceID(LoginWithAndroidDeviceIDRequest request, Action<LoginResult> resultCallback, ErrorCallback errorCallback)
        {
            Later(() =>
            {
                if (!service.accounts.ContainsKey(request.AndroidDeviceId) && request.CreateAccount)
                    service.accounts[request.AndroidDeviceId] = new Account();
                if (service.accounts.TryGetValue(request.AndroidDeviceId, out service.player)) resultCallback(new LoginResult());
                else errorCallback(new PlayFabError());
            });
        }

        public static void GetAccountInfo(GetAccountInfoRequest request, Action<GetAccountInfoResult> resultCallback, ErrorCallback errorCallback) =>
            Answer(errorCallback, a => resultCallback(new GetAccountInfoResult
            {
                AccountInfo = new UserAccountInfo { TitleInfo = new UserTitleInfo { DisplayName = a.DisplayName } }
            }));

        /// <summary>
        /// Names of 3 to 25 characters are kept; others get the error callback.
        /// </summary>
        public static void UpdateUserTitleDisplayName(UpdateUserTitleDisplayNameRequest request, Action<UpdateUserTitleDisplayNameResult> resultCallback, ErrorCallback errorCallback) =>
            Answer(errorCallback, a =>
            {
                if (request.DisplayName.Length < 3 || request.DisplayName.Length > 25)
                {
                    errorCallback(new PlayFabError());
                    return;
                }
                a.DisplayName = request.DisplayName;
                resultCallback(new UpdateUserTitleDisplayNameResult { DisplayName = a.DisplayName });
            });

        public static void UpdatePlayerStatistics(UpdatePlayerStatisticsRequest request, Action<UpdatePlayerStatisticsResult> resultCallback, ErrorCallback errorCallback) =>
            Answer(errorCallback, a =>
            {
                foreach (var s in request.Statistics) a.Statistics[s.StatisticName] = s.Value;
                resultCallback(new UpdatePlayerStatisticsResult());
            });

        /// <summary>
        /// The accounts with the statistic, highest first, at most MaxResultsCount rows.
        /// </summary>
        public static void GetLeaderboard(GetLeaderboardRequest request, Action<GetLeaderboardResult> resultCallback, ErrorCallback errorCallback) =>
            Answer(errorCallback, a => resultCallback(new GetLeaderboardResult
            {
                Leaderboard = service.accounts.Values.Where(p => p.Statistics.ContainsKey(request.StatisticName))
                    .OrderByDescending(p => p.Statistics[request.StatisticName]).Take(request.MaxResultsCount)
                    .Select((p, i) => new PlayerLeaderboardEntry { Position = i, DisplayName = p.DisplayName, StatValue = p.Statistics[request.StatisticName] })
                    .ToList()
            }));
    }
}
