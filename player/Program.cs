using System;

/// <summary>
/// Starts the player at the first scene and runs the commands typed on standard input.
/// </summary>
public static class Program
{
    public static void Main()
    {
        var player = new Player(Console.WriteLine);
        string line;
        while ((line = Console.ReadLine()) != null && player.Execute(line)) { }
    }
}
