/*
 * Checks two batches open in one context whose rows share the BatchDataSet tables and are told
 * apart only by BatchID. It saves and closes batch A, creates batch B, and reopens A while B holds
 * its former id. Samples reads one batch's file names from the shared table.
 */
using System;
using System.Linq;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative;
using Xunit;

namespace Agilent.MassSpectrometry.DataAnalysis.Tests.AppCommand
{
    public class SecondBatchTests
    {
        private static string[] Samples(AppCommandContext context, short batchId)
        {
            // The Batch table holds rows of every open batch, so rows are filtered by id. They are
            // sorted by name so the comparisons do not depend on import order.
            return context.BatchDataSet.Batch.Cast<QuantitationDataSet.BatchRow>()
                .Where(r => r.BatchID == batchId).Select(r => r.DataFileName).OrderBy(n => n).ToArray();
        }

        [Fact]
        public void OpenAndSaveBatchWhileAnotherHoldsSamples()
        {
            using (TempFolder temp = new TempFolder())
            using (AppCommandContext context = TestNumberFormat.NewContext())
            {
                string batchDir = BatchWorkflowTests.WriteBatchFolder(temp);
                short a = context.BatchDataSet.NewBatchTable(batchDir, "A.batch.bin", false);
                context.Invoke(new CmdImportSamplesFromWorklist(context, new string[] { "Sample1.d", "Sample2.d" }, a));
                context.BatchDataSet.SaveBatchTable(a);
                context.Invoke(new CmdCloseBatchTable(context, a));
                short b = context.BatchDataSet.NewBatchTable(batchDir, "B.batch.bin", false);
                context.Invoke(new CmdImportSamplesFromWorklist(context, new string[] { "Sample2.d" }, b));

                // A was saved under the id that B holds now.
                a = (short)context.Invoke(new CmdOpenBatchTable(context, batchDir, "A.batch.bin", false));
                // Reopening gives A a new id distinct from B's, while keeping both of A's samples.
                Assert.NotEqual(b, a);
                Assert.Equal(new string[] { "Sample1.d", "Sample2.d" }, Samples(context, a));

                context.BatchDataSet.SaveBatchTable(b);
                context.Invoke(new CmdCloseBatchTable(context, b));
                b = (short)context.Invoke(new CmdOpenBatchTable(context, batchDir, "B.batch.bin", false));
                Assert.Equal(new string[] { "Sample2.d" }, Samples(context, b));
                // Saving, closing and reopening B leaves A's rows untouched.
                Assert.Equal(new string[] { "Sample1.d", "Sample2.d" }, Samples(context, a));
            }
        }
    }
}
