/*
 * Creates a uniquely named directory under the system temp path on construction, builds paths
 * inside it, and deletes it recursively on Dispose.
 */
using System;
using System.IO;

namespace Tests
{
    /// <summary>A fresh folder for one test's files, removed afterwards.</summary>
    public sealed class TestFolder : IDisposable
    {
        /// <summary>
        /// The "N" GUID format gives 32 hex digits without hyphens.
        /// </summary>
        public readonly string Path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "mgtest-" + Guid.NewGuid().ToString("N"));

        public TestFolder()
        {
            Directory.CreateDirectory(Path);
        }

        public string File(string name)
        {
            return System.IO.Path.Combine(Path, name);
        }

        public void Dispose()
        {
            // Recursive, so files the test left inside are removed too.
            Directory.Delete(Path, true);
        }
    }
}
