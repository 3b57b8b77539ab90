using System;
using System.IO;

// Parts of the suite keep static caches (MSDataAccess, the configuration singletons): tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Agilent.MassSpectrometry.DataAnalysis.Tests
{
    /// <summary>Paths to the shipped test data, and scratch folders that remove themselves.</summary>
    public static class TestData
    {
        public static string Path(params string[] parts)
        {
            string dir = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data");
            foreach (string part in parts)
                dir = System.IO.Path.Combine(dir, part);
            return dir;
        }
    }

    public sealed class TempFolder : IDisposable
    {
        public TempFolder()
        {
            FullName = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "quanttest_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(FullName);
        }

        public string FullName { get; private set; }

        public string Combine(params string[] parts)
        {
            string path = FullName;
            foreach (string part in parts)
                path = System.IO.Path.Combine(path, part);
            return path;
        }

        public void Dispose()
        {
            try { Directory.Delete(FullName, true); } catch (IOException) { } catch (UnauthorizedAccessException) { }
        }
    }
}
