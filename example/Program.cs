using System;
using System.IO;

/// <summary>
/// The start: registers the build settings, loads the main menu and reads one command a line.
/// The PlayerPrefs file is the first argument, else playerprefs.txt in the working folder.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        string prefs = args.Length > 0 ? args[0] : Path.Combine(Directory.GetCurrentDirectory(), "playerprefs.txt");
        var host = new Host(prefs);
        Console.WriteLine("Main menu loaded. Commands: tick, call, set, toggle, slide, key, show, prefs, net, sdk, load, quit.");
        string line;
        while (!host.Quit && (line = Console.ReadLine()) != null)
        {
            string output = host.Execute(line);
            if (output.Length > 0) Console.WriteLine(output);
        }
    }
}
