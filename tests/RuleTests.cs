using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules the jobs rest on.
/// </summary>
public class RuleTests : Play
{
    [Fact]
    public void APerfectStreakScoresItsLengthUntilARimIsTouchedAndHoopsAlternateUpward()
    {
        // The fixed seed makes hoop placement repeatable, so the height and side ranges below
        // hold.
        UnityEngine.Random.InitState(7);
        Run("click Play", "wait 1");
        var scores = new List<string>();
        var heights = new[] { 3.5f, 5.5f, 3.5f, 7.5f, 3.5f, 7.5f };
        for (int i = 0; i < 3; i++)
        {
            Throw();
            scores.Add(Text("Score"));
            var docked = Ball.transform.parent.position;
            // Each step reads a pair of bounds: the first next hoop sits 3.5 to 5.5 above the
            // docked one, and the later ones 3.5 to 7.5.
            Assert.InRange(Next.transform.position.y - docked.y, heights[2 * i], heights[2 * i + 1]);
            // The next hoop alternates sides: x is -4.5 to -2 on even steps and 2 to 4.5 on odd
            // ones.
            Assert.InRange(Next.transform.position.x * (i % 2 == 0 ? -1 : 1), 2, 4.5f);
        }
        // Aimed at the far rim: the ball touches it on the way in.
        Throw(0.35f);
        scores.Add(Text("Score"));
        Throw();
        scores.Add(Text("Score"));
        // Perfect docks add 1, 2 and 3 for a total of 6. Touching the rim adds only 1 and ends the
        // streak, so the next clean dock adds 1 again.
        Assert.Equal(new[] { "1", "3", "6", "7", "8" }, scores);
    }

    [Fact]
    public void TheFirstDockAndReenteringTheSameHoopScoreNothing()
    {
        Run("click Play", "wait 1");
        var hoop = Ball.transform.parent;
        var next = Next;
        Run("drag 0 -20", "wait 2");

        Assert.Equal("0", Text("Score"));
        Assert.Equal(hoop, Ball.transform.parent);
        // Both the first dock and the re-entry are logged, yet neither plays the dock sound.
        Assert.Equal(2, Printed("Dock in hoop: Nomarl(Clone)"));
        Assert.Equal(0, Printed("Sound: Dock 0.3"));
        Assert.Equal(next, Next);
        Assert.Equal(2, All<HoopController>().Length);
    }

    [Fact]
    public void MovingHoopsMoveUntilTheBallDocksInThem()
    {
        // Seed 1 makes the seventh hoop a Horizontal one.
        UnityEngine.Random.InitState(1);
        Run("click Play", "wait 1");
        for (int i = 0; i < 6; i++) Throw();
        var hoop = Next;
        float x = hoop.transform.position.x;
        Run("wait 0.3");
        Assert.Equal("Horizontal(Clone)", hoop.name);
        Assert.NotEqual(x, hoop.transform.position.x);

        Throw();
        x = hoop.transform.position.x;
        Run("wait 0.3");
        Assert.Equal(hoop.transform, Ball.transform.parent);
        Assert.Equal(x, hoop.transform.position.x);
    }

    [Fact]
    public void LevelDesignPicksFromTheLevelWhoseRangeHoldsTheIndexAndTheLastPastIt()
    {
        var design = Find("InputManager").gameObject.AddComponent<LevelDesign>();
        design.levels = new[] { HoopType.Nomarl, HoopType.Horizontal, HoopType.Vertical }
            .Select((type, i) => new DesignInRange { StartHopeIndex = 5 * i, types = new List<HoopType> { type } }).ToList();

        Assert.Equal(new[] { HoopType.Nomarl, HoopType.Nomarl, HoopType.Horizontal, HoopType.Horizontal, HoopType.Vertical, HoopType.Vertical },
            new[] { 0, 4, 5, 9, 10, 99 }.Select(design.GetHoopType));
    }

    [Fact]
    public void TheHoopPoolReusesAHiddenHoopAndGrowsWhenAllAreInUse()
    {
        var hoops = Enumerable.Range(0, 4).Select(i => HoopPoolingManager.Instance.GetHoop(HoopType.Vertical)).ToList();
        Assert.Equal(4, hoops.Distinct().Count());

        hoops[1].Hide();
        Assert.Same(hoops[1], HoopPoolingManager.Instance.GetHoop(HoopType.Vertical));
        Assert.Equal(4, Find("VerticalPool").childCount);
    }

    [Fact]
    public void GameOverCountsOncePerRoundAndShowsAnAdOnTheThirdFifthAndSeventh()
    {
        var ads = new List<int>();
        Run("click Play", "wait 1");
        for (int round = 0; round < 7; round++)
        {
            Miss();
            // GameOver runs a second time after the miss, and the seven lose sounds show that each
            // round still counts once.
            typeof(GameManager).GetMethod("GameOver", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(GameManager.Instance, null);
            ads.Add(Printed("Ad: video"));
            Run("click Replay", "wait 1");
        }
        // The counts are cumulative, so ads fall on rounds 3, 5 and 7.
        Assert.Equal(new[] { 0, 0, 1, 1, 2, 2, 3 }, ads);
        Assert.Equal(7, Printed("Sound: Lose 1"));
    }

    [Fact]
    public void ALowerScoreKeepsTheSavedBest()
    {
        PlayerPrefs.SetInt(ScoreController.HighScoreKey, 5);
        Run("click Play", "wait 1");
        Miss();

        Assert.Equal("0", Text("GameOverScore"));
        Assert.Equal("Best: 5", Text("BestScore"));
        Assert.Null(Find("NewBest"));
        Assert.Equal(5, PlayerPrefs.GetInt(ScoreController.HighScoreKey));
        Assert.Equal(0, Printed("Sound: Best 1"));
    }
}
