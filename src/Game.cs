/*
 * Declares a leaderboard identifier constant and the HoopType enumeration values.
 */
using DG.Tweening;
using UnityEngine;
using DevOne.Patterns;

public static class GPGSIds
{
    public const string leaderboard_highscore = "YOUR_LEADERBOARD_ID";
}

public enum HoopType { Nomarl, Horizontal, Vertical }
