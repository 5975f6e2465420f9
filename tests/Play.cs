// Runs the host in the test's process: a start in a data folder, commands as a player types them.
using System;
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class Play
{
	public readonly Game Game;
	public readonly string Data;

	public Play(string data = null, params string[] options)
	{
		// Without a folder each start gets a new empty one.
		Data = data ?? NewData();
		string[] args = new string[options.Length + 2];
		args[0] = "--data";
		args[1] = Data;
		options.CopyTo(args, 2);
		Game = new Game(args);
		Game.Start();
	}

	// A fresh data folder with the board's data file and a file on the SD card, if given.
	public static string NewData(string board = null, string sdFile = null, string sdText = null)
	{
		string dir = Path.Combine(Path.GetTempPath(), "templerun-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(Path.Combine(dir, "sdcard"));
		if (board != null)
		{
			File.WriteAllText(Path.Combine(dir, "board.json"), board);
		}
		if (sdFile != null)
		{
			File.WriteAllText(Path.Combine(dir, "sdcard", sdFile), sdText);
		}
		return dir;
	}

	// The text `show` printed for the object at the path.
	public static string Label(string shown, string path)
	{
		return Regex.Match(shown, Regex.Escape(path) + ": (.*)").Groups[1].Value;
	}

	// Runs the commands, one a line, and returns what they printed.
	public string Do(string commands)
	{
		StringWriter output = new StringWriter();
		// A trailing "\n" gives one empty command at the end.
		foreach (string line in commands.Split('\n'))
		{
			Game.Command(line, output);
		}
		return output.ToString();
	}

	// A start by a player who has run the newbie guide (in the data folder given or a new one): a first start,
	// the guide's end saved as the run saves it, then a later start.
	public static Play GuideDone(string data = null, params string[] options)
	{
		Play first = new Play(data, options);
		first.Do("wait 0.5");
		// Marks the guide as done the way a finished guide saves it, before the second start reads
		// it.
		TempRunInfo.UpdatePlayNewbieGuide("1");
		return first.Restart(options);
	}

	// A later start of the program on the same data.
	public Play Restart(params string[] options)
	{
		// Only the options given here are passed on; those of the earlier start are not kept.
		return new Play(Data, options);
	}
}
