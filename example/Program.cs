using System;

/// <summary>
/// Plays the engine's part for one game's build: `dotnet run --project example` for the sniper
/// game, `-- dino` for the dinosaur game. Reads the commands of Host, one a line.
/// </summary>
public static class Program
{
	public static void Main(string[] args)
	{
		Host host = new Host(args.Length > 0 && args[0] == "dino");
		host.Start();
		string line;
		while ((line = Console.ReadLine()) != null) host.Run(line);
	}
}
