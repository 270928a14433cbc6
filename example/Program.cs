// The console host's start: `dotnet run --project example -- [language]`, commands on standard input.
using System;

public static class Program
{
	public static void Main(string[] args)
	{
		Commands host = Commands.Start(args.Length > 0 ? int.Parse(args[0]) : 0, Console.Out);
		string line;
		while ((line = Console.ReadLine()) != null) host.Run(line);
	}
}
