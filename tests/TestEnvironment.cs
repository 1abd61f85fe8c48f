using System;
using System.IO;
using Microsoft.Win32;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Aufgaben.Tests
{
    /// <summary>
    /// Points the program's data folder (registry value HKCU\Software\Calravex\Aufgaben\dataPath)
    /// at a new temporary folder for one test and puts the previous value back afterwards.
    /// </summary>
    public class TempDataFolder : IDisposable
    {
        private const string KeyName = @"Software\Calravex\Aufgaben";
        private readonly object previous;
        public string Path { get; }

        public TempDataFolder()
        {
            Path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "aufgaben-test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path);
            using (var key = Registry.CurrentUser.CreateSubKey(KeyName))
            {
                previous = key.GetValue("dataPath");
                key.SetValue("dataPath", Path);
            }
        }

        public void Dispose()
        {
            using (var key = Registry.CurrentUser.CreateSubKey(KeyName))
            {
                if (previous == null) key.DeleteValue("dataPath", false);
                else key.SetValue("dataPath", previous);
            }
            try { Directory.Delete(Path, true); } catch (IOException) { }
        }
    }
}
