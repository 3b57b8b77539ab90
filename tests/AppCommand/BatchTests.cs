/*
 * Checks that a binary batch can be created, saved, closed through a command and opened again by
 * name in one context. TestNumberFormat gives each test context its number formats, and its
 * NewContext factory is how the tests here build their AppCommandContext. The test runs these
 * steps in a fixed order: create, save, close, reopen.
 */
using System;
using System.IO;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative;
using Xunit;

namespace Agilent.MassSpectrometry.DataAnalysis.Tests.AppCommand
{
    /// <summary>Number formats as the programs give them to the context.</summary>
    internal sealed class TestNumberFormat : INumericFormat
    {
        public string GetFormat(NumericColumnCategory category)
        {
            // Mass columns get one decimal place and every other category gets two, so a mass of
            // 150.04 shows as 150.0.
            return NumericColumnCategory.Mass == category ? "0.0" : "0.00";
        }

        internal static AppCommandContext NewContext()
        {
            AppCommandContext context = new AppCommandContext();
            context.NumberFormat = new TestNumberFormat();
            return context;
        }
    }

    public class BatchTests
    {
        [Fact]
        public void NewSaveCloseOpenBinaryBatch()
        {
            using (TempFolder temp = new TempFolder())
            using (AppCommandContext context = TestNumberFormat.NewContext())
            {
                BatchDataSet batch = context.BatchDataSet;
                short id = batch.NewBatchTable(temp.FullName, "Test.batch.bin", false);
                batch.SaveBatchTable(id);
                // Saving puts the file in a QuantResults subfolder of the batch folder, not in the
                // folder itself.
                string file = Path.Combine(temp.FullName, "QuantResults", "Test.batch.bin");
                Assert.True(File.Exists(file));
                context.Invoke(new CmdCloseBatchTable(context, id));
                // Closing through the command removes the batch from BatchFiles, so the count
                // drops to zero.
                Assert.Equal(0, context.BatchFiles.Count);

                short opened = (short)context.Invoke(new CmdOpenBatchTable(context, temp.FullName, "Test.batch.bin", false));
                Assert.Equal("Test.batch.bin", context.BatchFiles[opened].BatchAttributes.BatchName);
            }
        }
    }
}
