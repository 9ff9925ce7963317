using System;

// Starts the game at Title and reads the host's commands from standard input, one a line.
public static class Program
{
    public static void Main()
    {
        Console.OutputEncoding = System.Text.Encoding.UTF8;
        Game.Start();
        string line;
        while (!Game.Ended && (line = Console.ReadLine()) != null)
            Console.Write(Game.Run(line));
        if (!Game.Ended) Game.Run("quit");
    }
}
