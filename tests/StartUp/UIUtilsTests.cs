/*
 * Tests for three helpers: the search for known exception types along an inner-exception chain,
 * expansion of $(CustomerHome) in paths, and the console crash handler writing the trace log to a
 * compressed file.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils;
using Xunit;

namespace Agilent.MassSpectrometry.DataAnalysis.Tests.StartUp
{
    public class UIUtilsTests
    {
        [Fact]
        public void FindKnownExceptions_SearchesTheInnerChainOutermostFirst()
        {
            IOException io = new IOException("disk");
            // The chain is InvalidOperationException, then ArgumentException, then IOException.
            Exception ex = new InvalidOperationException("outer", new ArgumentException("bad", io));

            Exception[] known = Utilities.FindKnownExceptions(ex, typeof(IOException), typeof(ArgumentException));

            // The outer exception matches neither type. The result follows the chain, not the
            // argument order, so ArgumentException comes first.
            Assert.Equal(2, known.Length);
            Assert.IsType<ArgumentException>(known[0]);
            Assert.Same(io, known[1]);
            Assert.False(Utilities.IsKnownException(ex, typeof(UnauthorizedAccessException)));
        }

        [Fact]
        public void GetFullPathName_ExpandsCustomerHome()
        {
            string path = FileUtilities.GetFullPathName("$(CustomerHome)\\log\\quant");

            // The expected path is built with Path.Combine, so the backslashes in the input must
            // become the platform's separator.
            Assert.Equal(Path.Combine(Path.GetFullPath(FileUtilities.CustomerHome), "log", "quant"), path);
        }

        [Fact]
        public void HandleConsoleException_DumpsTheTraceLog()
        {
            // The listener is loaded by name; passing true makes a missing type throw here.
            TraceListener listener = (TraceListener)Activator.CreateInstance(Type.GetType("Agilent.MassSpectrometry.Utilities.MemoryTraceListener, ErrorReporting", true));
            Trace.Listeners.Add(listener);
            try
            {
                UnhandledExceptionHandler.Setup(false, "StartUpTests", "", false, false);
                // A fresh Guid means only this run's log can hold the marker.
                string marker = "before failure " + Guid.NewGuid().ToString("N");
                Trace.WriteLine(marker);

                UnhandledExceptionHandler.HandleConsoleException(new InvalidOperationException("failure"));
                UnhandledExceptionHandler.Cleanup();

                // The property is static, so it is read with a null target.
                string file = (string)listener.GetType().GetProperty("LastWrittenCompressedLogFile").GetValue(null, null);
                using (StreamReader reader = new StreamReader(new GZipStream(File.OpenRead(file), CompressionMode.Decompress)))
                    Assert.Contains(marker, reader.ReadToEnd());
                File.Delete(file);
            }
            finally
            {
                // Removing the listener in finally keeps it from gathering trace output from later
                // tests.
                Trace.Listeners.Remove(listener);
            }
        }
    }
}
