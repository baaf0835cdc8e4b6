// Stand-in for the PlayFab client SDK's request and result classes that the game uses.
using System.Collections.Generic;

namespace PlayFab.ClientModels
{
    public class LoginWithAndroidDeviceIDRequest
    {
        public string AndroidDeviceId, TitleId;
        public bool CreateAccount;
    }

    public class LoginResult
    {
    }

    public class GetAccountInfoRequest
    {
    }

    public class GetAccountInfoResult
    {
        public UserAccountInfo AccountInfo;
    }

    public class UserAccountInfo
    {
        public UserTitleInfo TitleInfo;
    }

    public class UserTitleInfo
    {
        public string DisplayName;
    }

    public class UpdateUserTitleDisplayNameRequest
    {
        public string DisplayName;
    }

    public class UpdateUserTitleDisplayNameResult
    {
        public string DisplayName;
    }

    public class UpdatePlayerStatisticsRequest
    {
        public List<StatisticUpdate> Statistics;
    }

    public class StatisticUpdate
    {
        public string StatisticName;
        public int Value;
    }

    public class UpdatePlayerStatisticsResult
    {
    }

    public class GetLeaderboardRequest
    {
        public int MaxResultsCount;
        public string StatisticName;
    }

    public class GetLeaderboardResult
    {
        public List<PlayerLeaderboardEntry> Leaderboard;
    }

    public class PlayerLeaderboardEntry
    {
        public int Position, StatValue;
        public string DisplayName;
    }
}
