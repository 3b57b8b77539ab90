/*
 * Tests method editing through commands. The tests cover undo and redo, saving and importing a
 * method file, logging commands as C# and replaying the log as a script, and adding compounds
 * taken from a sample's acquisition method. Values and BuildMethod supply the shared setup.
 * BuildMethod must run inside StartMethodEditing, since it invokes method commands on the
 * context's MethodDataSet.
 */
using System;
using System.IO;
using System.Threading;
using Agilent.MassSpectrometry.CommandModel;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative;
using Xunit;

namespace Agilent.MassSpectrometry.DataAnalysis.Tests.AppCommand
{
    public class MethodTests
    {
        /// <summary>
        /// Arguments alternate name and value, so Values("MZ", 150.0, "RetentionTime", 2.0) gives
        /// two NameValues. An odd trailing argument is dropped by the integer division.
        /// </summary>
        private static NameValue[] Values(params object[] nameValues)
        {
            NameValue[] values = new NameValue[nameValues.Length / 2];
            for (int i = 0; i < values.Length; i++)
                values[i] = new NameValue((string)nameValues[2 * i], nameValues[2 * i + 1]);
            return values;
        }

        /// <summary>A method with compound 1 (m/z 150, quantifier 300 -> 150, qualifier 120) and two levels.</summary>
        internal static void BuildMethod(AppCommandContext context)
        {
            // Adds compound 1, one qualifier of compound 1 at m/z 120, and calibration levels 1
            // and 2.
            context.Invoke(new CmdAddMethodTargetCompound(context, 1, Values("CompoundName", "Alpha", "MZ", 150.0, "RetentionTime", 2.0)));
            context.Invoke(new CmdAddMethodTargetQualifier(context, 1, 1, Values("MZ", 120.0, "RelativeResponse", 50.0)));
            context.Invoke(new CmdAddMethodCalibration(context, 1, 1, Values("LevelName", "L1", "LevelConcentration", 1.0)));
            context.Invoke(new CmdAddMethodCalibration(context, 1, 2, Values("LevelName", "L2", "LevelConcentration", 10.0)));
        }

        [Fact]
        public void EditMethodThroughCommandsWithUndoRedo()
        {
            using (AppCommandContext context = TestNumberFormat.NewContext())
            {
                context.StartMethodEditing(true);
                BuildMethod(context);
                MethodDataSet method = context.MethodDataSet;
                Assert.Equal(1, method.TargetCompound.Rows.Count);
                Assert.Equal(1, method.TargetQualifier.Rows.Count);
                Assert.Equal(2, method.Calibration.Rows.Count);

                context.Invoke(new CmdSetMethodTargetCompoundAttribute(context, 1, "CompoundName", "Beta"));
                Assert.Equal("Beta", method.TargetCompound[0].CompoundName);
                context.Invoke(new CmdRemoveMethodCalibration(context, 1, 2));
                Assert.Equal(1, method.Calibration.Rows.Count);

                // Undo reverses commands latest first. It restores the removed level, then the old
                // compound name.
                context.Undo();
                Assert.Equal(2, method.Calibration.Rows.Count);
                context.Undo();
                Assert.Equal("Alpha", method.TargetCompound[0].CompoundName);
                context.Redo();
                Assert.Equal("Beta", method.TargetCompound[0].CompoundName);

                // The qualifier's response is changed before removal, so the undo must bring back
                // 30, not the original 50.
                context.Invoke(new CmdSetMethodTargetQualifierAttribute(context, 1, 1, "RelativeResponse", 30.0));
                context.Invoke(new CmdRemoveMethodTargetQualifier(context, 1, 1));
                Assert.Equal(0, method.TargetQualifier.Rows.Count);
                context.Undo();
                Assert.Equal(30.0, method.TargetQualifier[0].RelativeResponse);

                // Removing a compound also removes its qualifier. Undo restores both.
                context.Invoke(new CmdRemoveMethodTargetCompound(context, 1));
                Assert.Equal(0, method.TargetCompound.Rows.Count);
                Assert.Equal(0, method.TargetQualifier.Rows.Count);
                // A new command after an undo clears the redo history.
                Assert.False(context.CanRedo);
                context.Undo();
                Assert.Equal(1, method.TargetCompound.Rows.Count);
                Assert.Equal(1, method.TargetQualifier.Rows.Count);
                context.EndMethodEditing(true);
                // Ending method editing clears the undo history.
                Assert.False(context.CanUndo);
            }
        }

        [Fact]
        public void SaveMethodAndImportItAgain()
        {
            using (TempFolder temp = new TempFolder())
            using (AppCommandContext context = TestNumberFormat.NewContext())
            {
                context.StartMethodEditing(true);
                BuildMethod(context);
                string file = temp.Combine("Test." + AppCommandContext.DAMethodExtension);
                context.MethodDataSet.SaveAs(file);
                // Editing is ended and started again, so the import loads into a fresh method
                // session.
                context.EndMethodEditing(true);

                context.StartMethodEditing(true);
                context.MethodDataSet.ImportFromFile(file);
                MethodDataSet method = context.MethodDataSet;
                Assert.Equal("Alpha", method.TargetCompound[0].CompoundName);
                Assert.Equal(150.0, method.TargetCompound[0].MZ);
                Assert.Equal(120.0, method.TargetQualifier[0].MZ);
                Assert.Equal(2, method.Calibration.Rows.Count);
                // A method just imported from file is not marked dirty.
                Assert.False(method.IsDirty);
            }
        }

        [Fact]
        public void CommandLogReplaysAsScript()
        {
            StringWriter log = new StringWriter();
            using (AppCommandContext context = TestNumberFormat.NewContext())
            {
                // Each invoked command is written to the log as C# source through the CodeDom
                // formatter.
                context.RegisterLogListener(new TextWriterLogListener(log, new CodeDomLogFormatter("C#")));
                context.StartMethodEditing(true);
                BuildMethod(context);
                context.Invoke(new CmdRemoveMethodCalibration(context, 1, 2));
                context.Undo();
            }
            // The log is read after the context is disposed. Short arguments appear as explicit
            // casts in the generated code.
            Assert.Contains("CmdAddMethodTargetCompound(CmdContext, ((short)(1)), new ", log.ToString());

            using (AppCommandContext context = TestNumberFormat.NewContext())
            {
                context.StartMethodEditing(true);
                // The log is replayed with a return statement appended. CmdContext is the name the
                // generated code uses for the context.
                string script = log + "return CmdContext.MethodDataSet.Calibration.Rows.Count;";
                // The command assembly is passed as a reference for compiling the script.
                // EndScript waits for the script and returns its value.
                IAsyncResult result = context.BeginScript(new string[] { typeof(AppCommandContext).Assembly.Location },
                    null, null, false, "C#", new StringReader(script), null, null, null);
                // Two levels are expected, the state left after the logged removal and undo.
                Assert.Equal(2, context.EndScript(result));
                Assert.Equal("Alpha", context.MethodDataSet.TargetCompound[0].CompoundName);
            }
        }

        [Fact]
        public void ImportMethodFromSampleAcquisitionMethod()
        {
            AcquisitionMethod acquisition = new AcquisitionMethod();
            // The reader is disposed once the sample's acquisition method is read. The filled
            // AcquisitionMethod is used afterwards.
            using (AcquisitionMethodReader reader = new AcquisitionMethodReader(acquisition))
            {
                reader.ReadFromSample(TestData.Path("AcquisitionMethod", "Sample1.d"));
            }
            using (AppCommandContext context = TestNumberFormat.NewContext())
            {
                context.StartMethodEditing(true);
                MethodDataSet method = context.MethodDataSet;
                ITimeSegment segment = acquisition.GetTimeSegments()[0];
                IAcquisitionCompound atrazine = segment.GetCompound("Atrazine", 216.1);
                // The row id uses -1 for its batch and sample parts and 1 for the compound. 174.1
                // and 2.5 are passed along with the acquisition compound found by name and m/z
                // 216.1.
                QuantitationDataSet.TargetCompoundRow compound = method.AddCompoundFromAcquisition(
                    new TargetCompoundRowId(-1, -1, 1), segment, atrazine, 174.1, 2.5);
                QuantitationDataSet.TargetQualifierRow qualifier = method.AddQualifierFromAcquisition(
                    new TargetQualifierRowId(-1, -1, 1, 1), atrazine, 132.0, 40.0);

                Assert.Equal(ScanType.MultipleReactionMonitoring.ToString(), compound.ScanType);
                // The acquisition compound's m/z 216.1 becomes the selected m/z. The collision
                // energies come from the acquisition method, and the relative response of 40 comes
                // from the argument.
                Assert.Equal(216.1, compound.SelectedMZ);
                Assert.Equal(15.0, compound.CollisionEnergy);
                Assert.Equal(RTRecognitionWindowUnits.Minutes.ToString(), compound.RetentionTimeDeltaUnits);
                Assert.Equal(CurveFit.GetDefaultCurveFitType().ToString(), compound.CurveFit);
                Assert.Equal(25.0, qualifier.CollisionEnergy);
                Assert.Equal(40.0, qualifier.RelativeResponse);
                // The state is masked to the one flag, so other bits in the method state do not
                // affect the check.
                Assert.Equal(MethodState.CompoundsAreFullySpecified, method.GetMethodState() & MethodState.CompoundsAreFullySpecified);
            }
        }
    }
}
