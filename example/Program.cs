using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Starts the game at "Home" and reads one command a line from standard input; after each it prints a
/// status line. The game's own log lines show as they come; a line seen again within one command is
/// counted instead, and the counts follow the command.
/// </summary>
static class Program
{
    static readonly Dictionary<string, int> seen = new Dictionary<string, int>();

    static void Main()
    {
        Application.logMessageReceived += (line, stackTrace, type) =>
        {
            seen.TryGetValue(line, out int count);
            seen[line] = count + 1;
            if (count == 0) Console.WriteLine("  " + line);
        };
        Host.Start();
        Console.WriteLine(Host.Status());
        string command;
        while ((command = Console.ReadLine()) != null)
        {
            if (command.Trim().Length == 0) continue;
            seen.Clear();
            Console.WriteLine("> " + command);
            string status = Host.Run(command);
            foreach (var line in seen)
                if (line.Value > 1) Console.WriteLine($"  ({line.Value - 1} more times: {line.Key})");
            Console.WriteLine(status);
        }
    }
}
