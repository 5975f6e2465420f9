// Runs the host in the test's process: a start in a data folder, commands as a player types them.
using System;
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class Play
{
	public readonly Game Game;
	public readonly string Data;

	public Play(string data = null, params string[] options)
	{
		Data = data ?? Path.Combine(Path.GetTempPath(), "templerun-" + Guid.NewGuid().ToString("N"));
		string[] args = new string[options.Length + 2];
		args[0] = "--data";
		args[1] = Data;
		options.CopyTo(args, 2);
		Game = new Game(args);
		Game.Start();
	}

	// Runs the commands, one a line, and returns what they printed.
	public string Do(string commands)
	{
		StringWriter output = new StringWriter();
		foreach (string line in commands.Split('\n'))
		{
			Game.Command(line, output);
		}
		return output.ToString();
	}

	// A later start of the program on the same data.
	public Play Restart(params string[] options)
	{
		return new Play(Data, options);
	}
}
