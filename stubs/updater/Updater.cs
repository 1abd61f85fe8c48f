// STAND-IN for the product's separate updater program ("Aufgaben Update.exe"), which is not part
// of the nine assemblies. UpdateCheck copies it from updater.exe beside the program into the
// temporary folder aufgaben_update, next to the downloaded update file, and starts it with the
// program folder. It installs nothing: it prints what it was asked to install where.
using System;
using System.IO;

internal static class Updater
{
    private static void Main(string[] args)
    {
        string here = AppDomain.CurrentDomain.BaseDirectory;
        string update = Path.Combine(here, "aufgaben_autoupdate4.exe");
        Console.WriteLine("Aufgaben Update (stand-in): install {0} ({1}) into {2}", update,
            File.Exists(update) ? new FileInfo(update).Length + " bytes" : "missing",
            args.Length > 0 ? args[0] : "(no folder given)");
    }
}
