// Starts Mad O Ball 3D as text: `dotnet run --project example [-- --scene NAME --screen WxH --prefs FILE --news URL]`,
// then reads one command a line from standard input (see README).
using System;
using System.IO;
using System.Linq;

namespace MadOBall3D.Example
{
	public static class Program
	{
		public static int Main(string[] args)
		{
			string scene = "logoscreen", prefs = Path.Combine(Environment.CurrentDirectory, "playerprefs.txt"), news = null;
			int width = 480, height = 320;
			for (int i = 0; i + 1 < args.Length; i += 2)
			{
				switch (args[i])
				{
					case "--scene":
						scene = args[i + 1];
						break;
					case "--screen":
						int[] size = args[i + 1].Split('x').Select(int.Parse).ToArray();
						width = size[0];
						height = size[1];
						break;
					case "--prefs":
						prefs = args[i + 1];
						break;
					case "--news":
						news = args[i + 1];
						break;
					default:
						Console.Error.WriteLine("unknown option " + args[i]);
						return 2;
				}
			}
			Host host = new Host(Console.Out);
			host.Start(scene, width, height, prefs, news);
			string line;
			while ((line = Console.ReadLine()) != null)
			{
				if (!host.Run(line))
				{
					return 0;
				}
			}
			return 0;
		}
	}
}
