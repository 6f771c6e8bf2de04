// Stand-in for the Valtalia installer that UpdateChecker downloads and starts. It installs nothing:
// it writes the arguments it was started with, one a line, to installer-arguments.txt beside itself.
// Build it into the API stand-in's folder: mcs -out:stubs/api/update stubs/Installer.cs
using System;
using System.IO;

internal static class Installer
{
    private static void Main(string[] args)
    {
        File.WriteAllLines(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "installer-arguments.txt"), args);
    }
}
