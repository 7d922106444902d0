/*
 * Gives each test its own temporary folder with Conf and Log subfolders and makes it the process's
 * current directory, so relative paths resolve inside it; disposing restores the earlier directory
 * and deletes the folder.
 */
using System;
using System.IO;

namespace Tests
{
    /// <summary>A fresh working folder for one test; the code under test reads paths relative to it.</summary>
    public sealed class TempDir : IDisposable
    {
        /// <summary>
        /// Captured when the instance is created, before the constructor switches directories, so
        /// Dispose can switch back.
        /// </summary>
        private readonly string _old = Directory.GetCurrentDirectory();
        public readonly string Path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "syvonia-" + Guid.NewGuid().ToString("N"));

        public TempDir()
        {
            Directory.CreateDirectory(System.IO.Path.Combine(Path, "Conf"));
            Directory.CreateDirectory(System.IO.Path.Combine(Path, "Log"));
            Directory.SetCurrentDirectory(Path);
        }

        public void Write(string relative, string text) => File.WriteAllText(System.IO.Path.Combine(Path, relative), text);

        public string Read(string relative) => File.ReadAllText(System.IO.Path.Combine(Path, relative));

        public void Dispose()
        {
            Directory.SetCurrentDirectory(_old);
            // An IOException while deleting is swallowed, which can leave the folder behind.
            try { Directory.Delete(Path, true); } catch (IOException) { }
        }
    }
}
