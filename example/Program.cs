// The start: does the engine's part for the game's scripts, building the scenes and running the commands read from standard input.
using System;
using System.Text;
using UnityEngine;

public static class Program
{
    public static void Main()
    {
        Console.OutputEncoding = Encoding.UTF8;
        Scenes.Register();
        Engine.LoadScene("_loading_menu");
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Commands.Execute(line);
        }
    }
}
