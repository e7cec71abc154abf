/*
 * The host program: does the engine player's part. Starts the scene named by the first argument
 * (Title by default) and reads commands, one a line, from standard input.
 */
using System;
using System.IO;

public static class Program
{
	public static void Main(string[] args)
	{
		Host.Start(args.Length > 0 ? args[0] : "Title", Path.GetFullPath("save"));
		string line;
		while((line = Console.ReadLine()) != null && Host.Execute(line))
		{
		}
		// The end of the input quits as Application.Quit does (nothing more when the game or `quit` did).
		UnityEngine.Application.Quit();
	}
}
