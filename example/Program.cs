/*
 * Starts the game, then runs each console line until input ends or Run returns false.
 */
using System;

public static class Program
{
	public static void Main()
	{
		GameConsole.Start();
		string line;
		while ((line = Console.ReadLine()) != null && GameConsole.Run(line))
		{
		}
	}
}
