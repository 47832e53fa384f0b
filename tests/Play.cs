// Starts the game through the host on a fresh engine, fresh game state and an empty save
// folder, keeps what the stand-ins print, and draws the gestures of a match.
using System;
using System.Collections.Generic;
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class Play : IDisposable
{
	public readonly string save = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid());
	public readonly List<string> lines = new List<string>();
	public Host.Host host;

	public Play() { Restart(); }

	/// <summary>A new start of the app on the same save folder.</summary>
	public void Restart(bool galaxyY = false)
	{
		lines.Clear();
		host = Host.Host.Start(save, galaxyY, new LineWriter(lines));
	}

	public void Run(params string[] commands)
	{
		foreach (string c in commands) host.Run(c);
	}

	public static UnityEngine.GameObject Find(string name)
	{
		foreach (UnityEngine.GameObject o in UnityEngine.Engine.Objects) if (o.name == name) return o;
		return null;
	}

	public static string Text(string name) { return Find(name).guiText.text; }

	/// <summary>Runs frames until done holds, for at most that many seconds of game time.</summary>
	public void Until(Func<bool> done, float seconds)
	{
		for (float t = 0; t < seconds && !done(); t += 0.1f) Run("wait 0.1");
		Assert.True(done());
	}

	// The gestures across the four points: 0 top, 1 left, 2 right, 3 bottom. The finger moves on
	// the first point before it leaves, as a real one does.
	public const string P = "GestureChecker.points";
	public const string STRAIGHT = "swipe " + P + "[3] " + P + "[3] " + P + "[0]";
	public const string LEFT = "swipe " + P + "[3] " + P + "[3] " + P + "[1] " + P + "[0]";
	public const string RIGHT = "swipe " + P + "[3] " + P + "[3] " + P + "[2] " + P + "[0]";
	public const string REVERSE = "swipe " + P + "[1] " + P + "[1] " + P + "[3] " + P + "[2]";

	/// <summary>The gesture that hits each pitch best.</summary>
	public static string Best(Ball ball)
	{
		return ball is Ball_Curve ? RIGHT : ball is Ball_Screw ? LEFT : ball is Ball_ChangeUp ? REVERSE : STRAIGHT;
	}

	public void Dispose()
	{
		if (Directory.Exists(save)) Directory.Delete(save, true);
	}

	class LineWriter : StringWriter
	{
		readonly List<string> lines;
		public LineWriter(List<string> lines) { this.lines = lines; }
		public override void WriteLine(string value) { lines.Add(value); }
	}
}
