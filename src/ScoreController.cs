/*
 * Keeps the current score in memory and raises OnScoreChanged on every set. The high score is
 * stored in PlayerPrefs under HighScoreKey and reads 0 when missing.
 */
using DevOne.Patterns;
using System;
using UnityEngine;

[ScriptOrder(-100)]
public class ScoreController : Singleton<ScoreController>
{
    public const string HighScoreKey = "HighScoreKey";

    public event Action<int> OnScoreChanged = delegate { };

    private int score;
    public int Score
    {
        get => score;
        set
        {
            score = value;
            OnScoreChanged.Invoke(score);
        }
    }

    public override void InitInAwake()
    {
        // This goes through the setter, so listeners see 100 at startup; GameManager.InitGame sets
        // it back to 0 for each round.
        Score = 100;
    }

    public int GetHighScore()
    {
        return PlayerPrefs.GetInt(HighScoreKey, 0);
    }

    public void SetHighScore(int highScore)
    {
        // Writes without comparing; GameManager.GameOver checks against the old best first.
        PlayerPrefs.SetInt(HighScoreKey, highScore);
    }
}
