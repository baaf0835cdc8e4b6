using DevOne.Patterns;
using UnityEngine;

/// <summary>
/// Which balls are bought and which is current live in PlayerPrefs; the first ball is free.
/// </summary>
public class BallManager : Singleton<BallManager>
{
    public BallSkin[] ballSkins;

    public int CurrentBall
    {
        get => PlayerPrefs.GetInt("CurrentBall_Key", 0);
        set => PlayerPrefs.SetInt("CurrentBall_Key", value);
    }

    public override void InitInAwake()
    {
    }

    public bool IsBought(int index)
    {
        return index == 0 || PlayerPrefs.GetInt("Ball_Key_" + index, 0) == 1;
    }

    public void Buy(int index)
    {
        PlayerPrefs.SetInt("Ball_Key_" + index, 1);
    }

    public BallSkin GetCurrentBallSkin()
    {
        return ballSkins[CurrentBall];
    }
}
