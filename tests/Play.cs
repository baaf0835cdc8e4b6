using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts a new play session in the example's scene, with empty PlayerPrefs, and plays
/// it as a player does: taps, drags, keys and waiting.
/// </summary>
public abstract class Play
{
    protected readonly StringWriter output = new StringWriter();

    protected Play()
    {
        // A new play session starts with fresh statics, as after Unity's domain reload.
        foreach (var f in typeof(InputManager).GetFields(BindingFlags.Static | BindingFlags.NonPublic)) f.SetValue(null, null);
        PlayerPrefs.DeleteAll();
        UnityEngine.Random.InitState(7);
        Console.SetOut(output);
        Program.Build();
        Run("wait 0.1");
    }

    protected static void Run(params string[] lines)
    {
        foreach (var line in lines) Program.Run(line);
    }

    protected static T[] All<T>() where T : Object => Object.FindObjectsOfType<T>();

    protected static Transform Find(string name) => All<Transform>().FirstOrDefault(t => t.name == name);

    protected static string Text(string name) => All<Text>().FirstOrDefault(t => t.name == name)?.text;

    protected static void At(float x, float y, Transform t)
    {
        Assert.Equal(x, t.position.x, 2);
        Assert.Equal(y, t.position.y, 2);
    }

    protected static bool MusicOn => All<MusicBackgroundController>()[0].GetComponent<AudioSource>().isPlaying;

    protected static BallController Ball => All<BallController>().Single();

    protected static HoopController Next => All<HoopController>().OrderBy(h => h.transform.position.y).Last();

    protected int Printed(string line) => output.ToString().Split('\n').Count(l => l.Trim() == line);

    protected static object Get(object target, string field) =>
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);

    /// <summary>
    /// Aims by eye from the ball to the next hoop's dock point, shifted by dx, for a flight that
    /// peaks 3 units above it: a pull of 3.5 pixels gives 1 unit/s. Then waits for the landing.
    /// </summary>
    protected static void Throw(float dx = 0)
    {
        Vector3 from = Ball.transform.position, to = Next.stableDockPosition.position;
        float dy = to.y - from.y + 0.25f, vy = MathF.Sqrt(2 * 9.81f * (dy + 3));
        float flight = (vy + MathF.Sqrt(vy * vy - 2 * 9.81f * dy)) / 9.81f;
        // A moving hoop is back where it is every pi seconds: let go (0.24 s into the drag) to arrive then.
        if (Next.GetComponent<IMove>() != null) Run("wait " + (2 * MathF.PI - flight - 0.24f) % MathF.PI);
        Program.Drag(-3.5f * (to.x + dx - from.x) / flight, -3.5f * vy);
        Run("wait 2.5");
    }

    /// <summary>
    /// A pull toward the left wall: the ball misses and falls to the bottom.
    /// </summary>
    protected static void Miss() => Run("drag 100 -30", "wait 3");
}
