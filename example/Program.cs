using System;
using UnityEngine;

// Starts the game at scene 0 and reads typed commands until quit or the end of the input.
static class Program
{
	static void Main()
	{
		Commands.Start();
		string line;
		while (!Host.QuitRequested && (line = Console.ReadLine()) != null)
		{
			var output = Commands.Run(line);
			if (output.Length > 0)
				Console.WriteLine(output);
		}
	}
}
