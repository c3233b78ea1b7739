// Reads the command line before anything else: the start-minimised flag of the autostart entry and the file or mailto: argument.
using System;
using System.Collections.Generic;
using GmailNotifierPro;

internal static class AppBootstrap
{
    private static bool startMinimized;
    private static string fileArgument = string.Empty;

    public static void Initialize(string[] args)
    {
        List<string> rest = new List<string>();
        foreach (string arg in args ?? new string[0])
        {
            if (string.Equals(arg, GNconfig.AutostartMinimizedArgument, StringComparison.OrdinalIgnoreCase))
            {
                startMinimized = true;
            }
            else
            {
                rest.Add(arg);
            }
        }
        fileArgument = string.Join(" ", rest.ToArray());
    }

    // No start window when started minimised (at log-on) or to open a file or mailto: link.
    public static bool IsSilentStart()
    {
        return startMinimized || fileArgument.Length > 0;
    }

    // Started minimised.
    public static bool azp()
    {
        return startMinimized;
    }

    // The arguments other than the flag, joined: a path or a mailto: link.
    public static string GetFileArgument()
    {
        return fileArgument;
    }
}
