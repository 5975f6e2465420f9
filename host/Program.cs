// The host: does Unity's part for the game's scripts. It builds each level and the prefabs the
// scripts load, ticks frames at a fixed step and feeds the input typed on standard input.
using System;

static class Program
{
	static int Main(string[] args)
	{
		Game game = new Game(args);
		game.Start();
		string line;
		while (!game.Quit && (line = Console.ReadLine()) != null)
		{
			game.Command(line, Console.Out);
		}
		return 0;
	}
}
