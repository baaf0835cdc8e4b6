/*
 * Fills one leaderboard row's three text fields from a PlayFab leaderboard entry.
 */
using UnityEngine;
using UnityEngine.UI;
using PlayFab.ClientModels;

public class PlayerItem : MonoBehaviour
{
    public Text textPosition;
    public Text textName;
    public Text textStatValue;

    public void Setup(PlayerLeaderboardEntry player)
    {
        // Position is zero-based, so the top entry, Position 0, shows as 1.
        textPosition.text = (player.Position + 1).ToString();
        textName.text = player.DisplayName ?? string.Empty;
        textStatValue.text = player.StatValue.ToString();
    }
}
