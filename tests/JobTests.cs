using System.Collections.Generic;
using System.IO;
using System.Linq;
using PlayFab;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// One test for each thing a player does with the game.
/// </summary>
public class JobTests : Play
{
    [Fact]
    public void StartShowsTheMenuWithCoinsSkyMusicLoginAndTheDecorator()
    {
        PlayerPrefs.SetInt("Coin_Key", 100);
        Program.Build();
        var decoratorBall = Find("DecoratorBall");
        Assert.Equal(-2, decoratorBall.position.x, 2);
        Run("wait 1.4");

        Assert.NotNull(Find("Play"));
        Assert.InRange(int.Parse(Text("Coin")), 110, 149);
        Assert.Contains(Camera.main.backgroundColor, Resources.Load<GameSkin>("gameSkin").skyColors);
        Assert.True(MusicOn);
        Assert.True(PlayFabClientAPI.IsClientLoggedIn() && PlayFabController.Instance.IsGetDisplayNameDone);
        Assert.Equal(2, decoratorBall.position.x, 1);
        Run("wait 1.3");
        Assert.Equal(-2, decoratorBall.position.x, 1);
    }

    [Fact]
    public void PlayDropsTheBallIntoTheStartHoopAndSpawnsTheNext()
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
        Assert.False(MusicOn);
        Assert.Null(Find("DecoratorScene"));
    }

    [Fact]
    public void PullingBackTurnsTheHoopHoldsTheBallAndShowsThePath()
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

    [Fact]
    public void ReleaseThrowsAlongThePullAndAWeakOrDownwardPullCancels()
    {
        Run("click Play", "wait 1");
        var hoop = Ball.transform.parent.GetComponent<HoopController>();
        foreach (var (dx, dy) in new[] { (100f, -0.4f), (0f, 60f) })
        {
            Program.Drag(dx, dy);
            Assert.Equal(0, hoop.transform.eulerAngles.z);
            Assert.Equal(hoop.stableDockPosition.position, Ball.transform.position);
        }
        Assert.Equal(0, Printed("Sound: Jump 1"));

        Program.Drag(-20, -60);
        // The pull of (20, 60) pixels is (2.86, 8.57) swipe units, power 0.9 of jumpPower 20.
        Assert.Equal(5.71f, Ball.Velocity.x, 2);
        Assert.Equal(17.14f, Ball.Velocity.y, 2);
        Assert.Null(Ball.transform.parent);
        Assert.Null(Find("Points"));
        Assert.Equal(1, Printed("Sound: Jump 1"));
    }

    [Fact]
    public void DockingInTheNextHoopScoresAndSpawnsTheOneAfter()
    {
        Run("click Play", "wait 1");
        var start = Ball.transform.parent.gameObject;
        var target = Next;
        Throw();

        Assert.Equal(target.transform, Ball.transform.parent);
        Assert.Equal("1", Text("Score"));
        Assert.Equal(new[] { "Perfect", "+1" }, All<TextMesh>().Select(t => t.text));
        Assert.Equal(1, Printed("Sound: Dock 0.3"));
        Assert.Equal(24, All<ParticleSystem>().Sum(p => p.particleCount));
        Assert.False(start.activeSelf);
        Assert.InRange(Next.transform.position.x, -4.5f, -2);
        Assert.InRange(Find("WallLeft").position.y - target.transform.position.y, -1, 1);
    }

    [Fact]
    public void TheStarOfTheNextHoopGivesTenCoinsOnce()
    {
        // With this seed the first hoop spawned carries a star.
        UnityEngine.Random.InitState(1);
        Run("click Play", "wait 1");
        var star = All<Collider>().Single(c => c.CompareTag("Star"));
        int coins = GameManager.Instance.Coin;
        Throw();

        Assert.Equal(star.transform.parent, Ball.transform.parent);
        Assert.False(star.gameObject.activeSelf);
        Assert.Equal(coins + 10, GameManager.Instance.Coin);
        Assert.Equal((coins + 10).ToString(), Text("Coin"));
    }

    [Fact]
    public void AMissEndsTheRoundWithTheScoreAndANewBest()
    {
        Run("click Play", "wait 1");
        Throw();
        Miss();

        Assert.Equal("1", Text("GameOverScore"));
        Assert.Equal("Best: 1", Text("BestScore"));
        Assert.NotNull(Find("NewBest"));
        Assert.Equal(1, Find("GameOverPanel").GetChild(0).localScale.x);
        Assert.Equal(1, PlayerPrefs.GetInt(ScoreController.HighScoreKey));
        Assert.Equal(1, Printed("Sound: Lose 1"));
        Assert.Equal(1, Printed("Sound: Best 1"));
    }

    [Fact]
    public void ReplayHomeAndRateFromTheGameOverPanel()
    {
        Run("click Play", "wait 1");
        Miss();
        Run("click Replay", "wait 1");
        Assert.Null(Find("GameOverPanel"));
        At(-2.5f, -3.2f, Ball.transform);

        Miss();
        Run("click Rate", "click Home");
        Assert.Equal(1, Printed("Open URL: https://play.google.com/store/apps/details?id=" + Application.identifier));
        Assert.NotNull(Find("Play"));
        Assert.Equal(new[] { "DecoratorLeft", "DecoratorRight" }, All<HoopController>().Select(h => h.name));
        At(0, 0, Camera.main.transform);
        Assert.True(MusicOn);
    }

    [Fact]
    public void PauseStopsTimeAndDragsUntilResume()
    {
        Run("click Play", "wait 1", "click Pause", "drag 0 -60", "wait 1");
        Assert.NotNull(Find("PausePanel"));
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(0, Printed("Sound: Jump 1"));

        Run("click Resume", "drag 0 -60", "wait 0.1");
        Assert.Null(Find("PausePanel"));
        Assert.Equal(1, Printed("Sound: Jump 1"));
        var flying = Ball.transform.position;
        Run("click Pause", "wait 1");
        Assert.Equal(flying, Ball.transform.position);
    }

    [Fact]
    public void SoundTurnsOffOneShotsAndLaterTheMusic()
    {
        Run("click Sound");
        Assert.Equal(0, PlayerPrefs.GetInt("Sound_Key"));
        Assert.Equal("SoundOff", Find("Sound").GetComponent<Image>().sprite.name);
        Assert.True(MusicOn);

        Run("click Play", "wait 1");
        Miss();
        Run("click Home");
        Assert.Equal(0, Printed("Sound: Jump 1") + Printed("Sound: Lose 1"));
        Assert.False(MusicOn);

        Run("click Sound");
        Assert.Equal("SoundOn", Find("Sound").GetComponent<Image>().sprite.name);
    }

    [Fact]
    public void TheShopBuysWithCoinsAndSetsTheCurrentBall()
    {
        GameManager.Instance.Coin = 100;
        Run("click Shop", "click Ball2", "click Ball1");
        Assert.Equal(20, GameManager.Instance.Coin);
        Assert.Equal(new[] { "Selected", "40", "Owned" }, All<Text>().Where(t => t.name == "Label").Select(t => t.text));

        Run("click Ball2");
        Assert.Equal(2, PlayerPrefs.GetInt("CurrentBall_Key"));
        Assert.Equal("BallModel2(Clone)", Find("DecoratorBall").GetChild(0).GetChild(0).name);
        Run("click Close", "click Play");
        Assert.Equal("BallModel2(Clone)", Ball.transform.GetChild(0).GetChild(0).name);
    }

    [Fact]
    public void TheLeaderboardShowsThePostedBestUnderThePlayerName()
    {
        Run("click Leaderboard");
        Assert.NotNull(Find("NamePanel"));
        Run("type Name Alice", "click Update", "click Close", "click Play", "wait 1");
        Throw();
        Miss();
        Run("click Home");

        Find("Leaderboard").GetComponent<Button>().onClick.Invoke();
        Assert.NotNull(Find("Loading"));
        Engine.Frame();
        Assert.Null(Find("Loading"));
        Assert.Equal(new[] { "1", "Alice", "1" }, new[] { "Rank", "PlayerName", "PlayerScore" }.Select(Text));
    }

    [Fact]
    public void TheNamePanelSendsNamesOfThreeOrMoreAndKeepsTheAcceptedOne()
    {
        Run("click Leaderboard", "click Close");
        Assert.Null(Find("NamePanel"));

        Run("click Leaderboard", "type Name ab", "click Update", "wait 0.1");
        Assert.NotNull(Find("NamePanel"));
        Assert.Equal("", Text("Warning"));
        Run("type Name " + new string('x', 26), "click Update", "wait 0.1");
        Assert.Equal("Fail update your name at this time!", Text("Warning"));

        Run("type Name Alice", "click Update", "wait 0.1");
        Assert.Null(Find("NamePanel"));
        Assert.NotNull(Find("LeaderboardPanel"));
        Run("click Close", "click Leaderboard");
        Assert.NotNull(Find("LeaderboardPanel"));
        Assert.Null(Find("NamePanel"));
    }

    [Fact]
    public void SpaceSavesAScreenshotNamedAfterTheTime()
    {
        Run("key Space");
        var file = Time.time + ".png";
        Assert.True(File.Exists(file));
        File.Delete(file);
    }

    [Fact]
    public void SwipeControllerReportsTheTrackedFingerOnly()
    {
        var swipe = Find("InputManager").gameObject.AddComponent<SwipeController>();
        var moves = new List<float>();
        var removed = new ActiveFinger();
        swipe.FingerMoved += f => moves.Add(f.finalX);
        swipe.FingerRemoved += f => removed = f;
        Touch Finger(int id, float x, float y, TouchPhase phase) => new Touch { fingerId = id, position = new Vector2(x, y), phase = phase };

        Engine.Frame(new[] { Finger(0, 100, 200, TouchPhase.Began) });
        Engine.Frame(new[] { Finger(1, 900, 900, TouchPhase.Began), Finger(0, 150, 260, TouchPhase.Moved) });
        Engine.Frame(new[] { Finger(0, 160, 280, TouchPhase.Ended), Finger(1, 950, 950, TouchPhase.Moved) });

        Assert.Equal(new[] { 150f, 160f }, moves);
        Assert.Equal((100f, 200f, 160f, 280f), (removed.initialX, removed.initialY, removed.finalX, removed.finalY));

        // A tracked finger that leaves the touch list without an Ended phase is removed too.
        Engine.Frame(new[] { Finger(2, 300, 400, TouchPhase.Began) });
        Engine.Frame(new[] { Finger(1, 990, 990, TouchPhase.Moved) });
        Assert.Equal(new[] { 150f, 160f }, moves);
        Assert.Equal((300f, 400f), (removed.initialX, removed.initialY));
    }

    [Fact]
    public void PlayerControllerAimsWithTheDragAndMovesTheOldHoopAbove()
    {
        GameManager.Instance.play = false;
        var holder = new GameObject("Player");
        holder.SetActive(false);
        var player = holder.AddComponent<PlayerController>();
        Program.Set(player, "ballPrefab", Get(GameManager.Instance, "ballPrefab"));
        Program.Set(player, "hopePrefab", ((HoopController)Get(All<HoopPooling>()[0], "hoopPrefab")).gameObject);
        Program.Set(player, "startHopePos", GameManager.Instance.hoopStartPos);
        holder.SetActive(true);
        Run("wait 1.2");
        var hoops = All<HoopController>().Where(h => h.name == "Nomarl(Clone)").OrderBy(h => h.transform.position.y).ToArray();
        At(-2.5f, -3, hoops[0].transform);

        Program.Drag(-20, -60, false);
        Assert.Equal(PlayerController.PlayerState.Anming, player.state);
        Assert.Equal(360 - 18.4f, hoops[0].transform.eulerAngles.z, 0);
        Assert.NotNull(Find("Points"));
        Engine.Frame(new[] { new Touch { position = new Vector2(520, 900), phase = TouchPhase.Ended } });
        Assert.Null(Find("Points"));

        Ball.transform.position = hoops[1].transform.position;
        Run("wait 0.1");
        Assert.InRange(hoops[0].transform.position.y - hoops[1].transform.position.y, 4, 7);
    }

    [Fact]
    public void SetActiveFalseHidesItsObjectDurationAfterEachEnable()
    {
        var hand = (GameObject)Get(UiController.Instance, "HandIcon");
        Program.Set(hand.AddComponent<SetActiveFalse>(), "Duration", 0.5f);
        for (int i = 0; i < 2; i++)
        {
            UiController.Instance.ShowHandTutorial(true);
            Run("wait 0.4");
            Assert.NotNull(Find("Hand"));
            Run("wait 0.2");
            Assert.Null(Find("Hand"));
        }
    }

    [Fact]
    public void LinePathShowsATwoPointLineUntilHidden()
    {
        var line = All<LineRenderer>()[0];
        LinePath.Instance.DrawLine(new Vector3(1, 2), new Vector3(3, 4));
        Assert.True(line.enabled);
        Assert.Equal(new[] { new Vector3(1, 2), new Vector3(3, 4) }, line.positions);
        LinePath.Instance.Hide();
        Assert.False(line.enabled);
    }
}
