using System.IO;
using System.Linq;
using Com.LuisPedroFonseca.ProCamera2D;
using PlayFab;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// One test a job (J1-J18 of shared/DESIGN.md).
/// </summary>
public class JobTests : Play
{
    [Fact]
    public void J1_StartShowsTheMenuWithCoinsSkyMusicLoginAndTheDecorator()
    {
        PlayerPrefs.SetInt("Coin_Key", 100);
        Program.Build();
        var decoratorBall = Find("DecoratorBall");
        Assert.Equal(-2, decoratorBall.position.x, 2);
        Run("wait 1.4");

        Assert.NotNull(Find("Play"));
        Assert.InRange(int.Parse(Text("Coin")), 110, 149);
        Assert.Contains(Camera.main.backgroundColor, Resources.Load<GameSkin>("gameSkin").skyColors);
        Assert.True(All<MusicBackgroundController>()[0].GetComponent<AudioSource>().isPlaying);
        Assert.True(PlayFabClientAPI.IsClientLoggedIn() && PlayFabController.Instance.IsGetDisplayNameDone);
        Assert.Equal(2, decoratorBall.position.x, 1);
        Run("wait 1.3");
        Assert.Equal(-2, decoratorBall.position.x, 1);
    }

    [Fact]
    public void J2_PlayDropsTheBallIntoTheStartHoopAndSpawnsTheNext()
    {
        Run("click Play", "wait 1");

        Assert.Null(Find("Play"));
        Assert.Equal(1820, Find("TopPanel").position.y, 1);
        Assert.Equal("0", Text("Score"));
        At(-2.5f, -3.2f, Ball.transform);
        Assert.InRange(Next.transform.position.x, 2, 4.5f);
        Assert.InRange(Next.transform.position.y + 3, 2.5f, 3.5f);
        Assert.Equal(Ball.transform.position.y + 3, Camera.main.transform.position.y, 2);
        Assert.NotNull(Find("Hand"));
        Assert.False(All<MusicBackgroundController>()[0].GetComponent<AudioSource>().isPlaying);
        Assert.Null(Find("DecoratorScene"));
    }

    [Fact]
    public void J3_PullingBackTurnsTheHoopHoldsTheBallAndShowsThePath()
    {
        Run("click Play", "wait 1");
        var hoop = Ball.transform.parent.GetComponent<HoopController>();
        Program.Drag(-20, -60, false);

        Assert.Equal(360 - 18.4f, hoop.transform.eulerAngles.z, 0);
        Assert.InRange((Ball.transform.position - hoop.stableDockPosition.position).magnitude, 0, 0.3f);
        Assert.Equal(8, Find("Points").childCount);

        Engine.Frame(new[] { new Touch { position = new Vector2(540, 1000), phase = TouchPhase.Moved } });
        Assert.Null(Find("Points"));
    }
}
