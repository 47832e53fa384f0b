// Starts the game through the host on a fresh engine, fresh game state and an empty save
// folder, and keeps what the stand-ins print.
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
