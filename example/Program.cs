// Starts the game: builds the scene, then plays the commands read from standard input.
using System;

public static class Program
{
    public static void Main()
    {
        Scene.Build();
        string line;
        while ((line = Console.ReadLine()) != null && Host.Do(line)) { }
    }
}
