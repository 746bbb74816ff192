// Starts the game headless: registers the scenes, loads the logo and runs typed commands from standard input.
using System;
using UnityEngine;

public static class Program
{
    public static void Main()
    {
        Scenes.Register();
        Engine.LoadScene(0);
        Console.WriteLine("Commands: tap X Y | hold X Y S | click PATH | wait S | pause | resume | send OBJECT METHOD [ARG] | show [PATH] | quit");
        Commands commands = new Commands();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            if (!commands.Execute(line, Console.Out))
            {
                return;
            }
        }
        commands.Execute("quit", Console.Out);
    }
}
