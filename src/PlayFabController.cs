/*
 * Wraps PlayFab client calls in one singleton. At startup it sets the title ID and logs in with
 * the device identifier, and a successful login chains into an account-info request that stores
 * the display name and marks it as fetched. Renaming, leaderboard fetches and score posts are
 * separate requests whose results arrive through callbacks. Rename and leaderboard results are
 * passed on through instance events. The score post and the leaderboard request use the same
 * statistic name, so posted scores are what the leaderboard returns.
 */
using System.Collections.Generic;
using UnityEngine;
using PlayFab;
using PlayFab.ClientModels;
using DevOne.Patterns;
using System;

[ScriptOrder(-2001)]
public class PlayFabController : Singleton<PlayFabController>
{
    public string TitleID = string.Empty;
    public string LeaderBoardID = "HighScore";
    public int DisplayPlayerNumber = 100;
    public string CurrentPlayerName = string.Empty;
    /// <summary>
    /// This is set only after the account-info request succeeds; until then CurrentPlayerName keeps
    /// its earlier value, empty by default.
    /// </summary>
    public bool IsGetDisplayNameDone;

    public GetLeaderboardResult leaderBoardResult;

    /// <summary>
    /// Each event starts with an empty handler, so the callbacks can invoke it without a null
    /// check.
    /// </summary>
    public event Action<string> OnUpdateNameSuccess = (a) => { };
    public event Action OnUpdateNameFail = () => { };
    public event Action<GetLeaderboardResult> OnLeaderBoardFetched = (a) => { };

    public override void InitInAwake()
    {
        PlayFabSettings.TitleId = TitleID;
        // The title ID is set globally before Login runs, and Login also passes it in its request.
        Login();
    }

    public void Login()
    {
        // With CreateAccount set, the first login on a new device creates an account keyed to that
        // device's identifier.
        LoginWithAndroidDeviceIDRequest request = new LoginWithAndroidDeviceIDRequest
        {
            AndroidDeviceId = SystemInfo.deviceUniqueIdentifier,
            CreateAccount = true,
            TitleId = TitleID
        };

        PlayFabClientAPI.LoginWithAndroidDeviceID(request, loginResultCallback, loginErrorCallback);
    }

    private void loginErrorCallback(PlayFabError obj)
    {
    }

    void loginResultCallback(LoginResult obj)
    {
        //Login success
        GetPlayerInfo();
    }

    private void GetPlayerInfo()
    {
        var request = new GetAccountInfoRequest();
        PlayFabClientAPI.GetAccountInfo(request, AccountSuccessCallback, AccountFailCallBack);
    }

    private void AccountFailCallBack(PlayFabError obj)
    {
        Debug.Log("get account Info fail!");
    }

    private void AccountSuccessCallback(GetAccountInfoResult obj)
    {
        Debug.Log("get account Info success!");
        string username = obj.AccountInfo.TitleInfo.DisplayName;

        Debug.Log("Display Name : " + username);

        IsGetDisplayNameDone = true;
        CurrentPlayerName = username;
    }

    #region setting Name Player
    public void UpdateNamePlayer(string playerName)
    {
        UpdateUserTitleDisplayNameRequest request = new UpdateUserTitleDisplayNameRequest
        {
            DisplayName = playerName
        };

        PlayFabClientAPI.UpdateUserTitleDisplayName(request, UpdateNameSuccess, UpdateNameFail);
    }

    private void UpdateNameFail(PlayFabError obj)
    {
        OnUpdateNameFail();
    }

    private void UpdateNameSuccess(UpdateUserTitleDisplayNameResult obj)
    {
        // The name is stored as the server returned it, and listeners are then notified with it.
        CurrentPlayerName = obj.DisplayName;
        OnUpdateNameSuccess(obj.DisplayName);
    }

    #endregion

    #region request leader board
    public void RequestLeaderBoard()
    {
        Debug.Log("RequestLeaderBoard");
        var request = new GetLeaderboardRequest
        {
            MaxResultsCount = DisplayPlayerNumber,
            StatisticName = LeaderBoardID
        };

        PlayFabClientAPI.GetLeaderboard(request, LeaderBoardFetched, OnLeaderBoardFail);
    }

    private void OnLeaderBoardFail(PlayFabError obj)
    {
    }
    
    private void LeaderBoardFetched(GetLeaderboardResult obj)
    {
        OnLeaderBoardFetched(obj);
    }
    #endregion

    public void PostHighScore(int highScore)
    {
        // Without a logged-in session the score is skipped, not queued for later.
        if (PlayFabClientAPI.IsClientLoggedIn() == false)
            return;

        var request = new UpdatePlayerStatisticsRequest();
        request.Statistics = new List<StatisticUpdate>();

        // This uses the same statistic name that RequestLeaderBoard reads.
        var statInfo = new StatisticUpdate()
        {
            StatisticName = LeaderBoardID,
            Value = highScore
        };

        request.Statistics.Add(statInfo);
        PlayFabClientAPI.UpdatePlayerStatistics(request, OnPostHighScoreSuccess, OnPostHighScoreFail);
    }

    private void OnPostHighScoreSuccess(UpdatePlayerStatisticsResult obj)
    {
    }
    private void OnPostHighScoreFail(PlayFabError obj)
    {
    }
}
