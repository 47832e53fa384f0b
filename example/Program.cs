// The host's entry: starts the game at level 0 and reads commands from standard input, one a
// line, until the input ends.
using System;

namespace Host
{
	public static class Program
	{
		public static int Main(string[] args)
		{
			Host host = Host.Start("save", Array.IndexOf(args, "--galaxy-y") >= 0, Console.Out);
			string line;
			while ((line = Console.ReadLine()) != null)
			{
				try { host.Run(line); }
				catch (ArgumentException e) { Console.WriteLine("error " + e.Message); }
				if (UnityEngine.Engine.quit) break;
			}
			return 0;
		}
	}
}
