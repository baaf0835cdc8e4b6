using System;

namespace PlayFab
{
    /// <summary>
    /// Called with the failure details when a request does not succeed.
    /// </summary>
    public delegate void ErrorCallback(PlayFabError error);

    public enum PlayFabExceptionCode
    {
        DeveloperKeyNotSet,
        EntityTokenNotSet,
        NotLoggedIn,
        TitleNotSet,
    }

    /// <summary>
    /// Levels combine bitwise; All equals 1|2|4|8, which is 15.
    /// </summary>
    [Flags]
    public enum PlayFabLogLevel
    {
        /// <summary>
        /// Zero sets no bit, so a mask test against None never matches.
        /// </summary>
        None = 0,
        Debug = 1,
        Info = 2,
        Warning = 4,
        Error = 8,
        All = Debug | Info | Warning | Error,
    }

    public enum WebRequestType
    {
        UnityWww, // Uses UnityEngine.WWW for requests via StartCoroutine
        HttpWebRequest, // Uses System.Net.Http.HttpWebRequest, currently does not support WebGL
        CustomHttp, // Uses the 'class PlayFabHttp' implementation.
    }
}
