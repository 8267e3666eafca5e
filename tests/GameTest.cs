using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// Game state is static (singletons and the engine stand-in), so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Every job test starts the example afresh, with PlayerPrefs in a folder of its own, and acts through the
// user's typed commands.
public abstract class GameTest
{
	protected readonly string dataPath = Directory.CreateTempSubdirectory().FullName;

	protected GameTest(params string[] start)
	{
		Commands.Start(dataPath);
		Run(start);
	}

	// Runs typed commands (a string may hold several lines); all but `show` must print nothing.
	protected static string Run(params string[] lines)
	{
		string output = "";
		foreach (var line in lines.SelectMany(l => l.Split('\n')))
		{
			var printed = Commands.Run(line);
			if (!line.StartsWith("show"))
				Assert.Equal("", printed);
			output += printed;
		}
		return output;
	}

	protected static GameObject Obj(string name) { return Host.Objects.First(o => o.name == name); }
	protected static bool On(string name) { return GameObject.Find(name) != null; }

	protected static void Until(Func<bool> done)
	{
		for (int i = 0; i < 3600 && !done(); i++)
			Host.Step();
		Assert.True(done());
	}

	protected static void Until(string name) { Until(() => On(name)); }
}
