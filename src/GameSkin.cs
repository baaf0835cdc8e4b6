/*
 * Asset holding the sky colour choices and the current and next hoop colours.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "gameSkin", menuName = "DevOne/GameSkin")]
public class GameSkin : ScriptableObject
{
    public Color[] skyColors;
    public Color currentHoopColor;
    public Color nextHoopColor;
}
