// dotnet run --project example -- [SCENE]: loads SCENE (default Title), then runs the commands
// read from standard input, one a line (see README.md).
using System;
using UnityEngine;

public static class Program
{
    public static void Main(string[] args)
    {
        Host.Start(args.Length > 0 ? args[0] : "Title");
        string line;
        while ((line = Console.ReadLine()) != null) Host.Execute(line);
        // Unity saves the preferences on quit.
        PlayerPrefs.Save();
    }
}
