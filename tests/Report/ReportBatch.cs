/*
 * Builds a batch folder whose batch file holds two samples and two MRM target compounds, Alpha and
 * Beta, with three calibration levels each, plus one Peak row for each TargetCompound row. It also
 * runs a program's entry point in this process with its console output captured. The report tests
 * call Write for their input, then Run with the type of the command-line program under test.
 */
using System;
using System.IO;
using System.Reflection;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative;
using Agilent.MassSpectrometry.DataAnalysis.Tests.AppCommand;

namespace Agilent.MassSpectrometry.DataAnalysis.Tests.Report
{
    /// <summary>
    /// A batch made through 002 (two MRM samples, compounds Alpha and Beta with three calibration
    /// levels each), whose Peak rows are filled directly as an analysis would fill them; and the
    /// report programs run through their own Main.
    /// </summary>
    internal static class ReportBatch
    {
        /// <summary>
        /// The batch file's name inside the folder that Write returns; the tests pass the folder
        /// and this name as separate options.
        /// </summary>
        internal const string File = "R.batch.bin";

        internal static string Write(TempFolder temp)
        {
            string batchDir = BatchWorkflowTests.WriteBatchFolder(temp);
            using (AppCommandContext context = TestNumberFormat.NewContext())
            {
                BatchDataSet batch = context.BatchDataSet;
                short id = batch.NewBatchTable(batchDir, File, false);
                QuantitationDataSet.BatchRow[] samples = batch.ImportSamplesUsingWorklistData(new string[] { "Sample1.d", "Sample2.d" }, id);
                batch.AddSamplesSortByAcqDate(samples);
                foreach (QuantitationDataSet.BatchRow sample in samples)
                    batch.SetupCalibrationReference(sample, samples[0]);
                context.StartMethodEditing(true);
                for (short c = 1; c <= 2; c++)
                {
                    context.Invoke(new CmdAddMethodTargetCompound(context, c, new NameValue[] {
                        new NameValue("CompoundName", c == 1 ? "Alpha" : "Beta"), new NameValue("ScanType", ScanType.MultipleReactionMonitoring.ToString()),
                        new NameValue("MZ", 150.0), new NameValue("SelectedMZ", 300.0), new NameValue("RetentionTime", 2.0) }));
                    // Level l gets concentration 10·l and response 100·l + c, so compound 2 at
                    // level 3 has concentration 30 and response 302; the two compounds' curves
                    // differ by 1 in response.
                    for (short l = 1; l <= 3; l++)
                        context.Invoke(new CmdAddMethodCalibration(context, c, l, new NameValue[] {
                            new NameValue("LevelName", "L" + l), new NameValue("LevelConcentration", 10.0 * l),
                            new NameValue("LevelResponse", 100.0 * l + c), new NameValue("LevelEnable", true) }));
                }
                // This runs while method editing is still open, before EndMethodEditing. The Peak
                // loop below walks the TargetCompound rows that result, and the graphics tests
                // count four peaks for two samples and two compounds.
                batch.ApplyMethodToAllSamples(context, id);
                context.EndMethodEditing(true);
                // The result tables change only by the data set itself, as an analysis changes them.
                PropertyInfo selfChanging = typeof(DataSetBase).GetProperty("SelfChanging", BindingFlags.NonPublic | BindingFlags.Instance);
                // The property is non-public, so it is set through reflection, and it is turned
                // off again before the save.
                selfChanging.SetValue(batch, true);
                foreach (QuantitationDataSet.TargetCompoundRow compound in batch.TargetCompound)
                {
                    QuantitationDataSet.PeakRow peak = batch.Peak.NewPeakRow();
                    peak.BatchID = id; peak.SampleID = compound.SampleID; peak.CompoundID = compound.CompoundID; peak.PeakID = 0;
                    // Area 1000 + SampleID gives each sample its own area: 1000 and 1001 for
                    // sample ids 0 and 1. The compound's PrimaryHitPeakID of 0 matches this row's
                    // PeakID of 0.
                    peak.RetentionTime = 2.0; peak.IntegrationStartTime = 1.9; peak.IntegrationEndTime = 2.1; peak.BaselineStart = 0; peak.BaselineEnd = 0; peak.Height = 100; peak.Area = 1000 + compound.SampleID;
                    batch.Peak.AddPeakRow(peak);
                    compound.PrimaryHitPeakID = 0;
                }
                selfChanging.SetValue(batch, false);
                batch.SaveBatchTable(id);
                batch.CloseAllTables();
            }
            return batchDir;
        }

        /// <summary>Runs a program's Main in this process; returns its exit code, output in output.</summary>
        internal static int Run(Type programType, out string output, params string[] args)
        {
            // The program type only picks the assembly. Its entry point is invoked with args as
            // its single argument, and the cast expects Main to return an int exit code.
            MethodInfo main = programType.Assembly.EntryPoint;
            // Both streams go into one writer, so output holds error text as well. The finally
            // block puts the original writers back even when Main throws.
            TextWriter savedOut = Console.Out, savedError = Console.Error;
            StringWriter writer = new StringWriter();
            Console.SetOut(writer);
            Console.SetError(writer);
            try
            {
                return (int)main.Invoke(null, new object[] { args });
            }
            finally
            {
                Console.SetOut(savedOut);
                Console.SetError(savedError);
                output = writer.ToString();
            }
        }
    }
}
