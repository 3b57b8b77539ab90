using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.QuantAnalysis;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIScriptIFImpls;
using Agilent.MassSpectrometry.DataAnalysis.Tests.DataAccess;
using Infragistics.Win.UltraWinGrid;
using Xunit;

namespace Agilent.MassSpectrometry.DataAnalysis.Tests.QuantAnalysis
{
    /// <summary>Method editing in the main window through the Method tools (017's handler as Toolbars.xml joins it) and 012's panes.</summary>
    [Collection("MSDataAccess")]
    public sealed class MethodEditingTests : IDisposable
    {
        private readonly TempFolder m_temp = new TempFolder();
        private readonly MainForm m_form = new MainForm(InstrumentType.NotSpecified);

        public MethodEditingTests()
        {
            m_form.Show();
            Application.DoEvents();
            m_form.UIState.NewBatch(m_temp.Combine("Batch"), "T.batch.bin");
        }

        public void Dispose()
        {
            m_form.UIState.CloseBatch();
            m_form.Close();
            m_form.Dispose();
            m_temp.Dispose();
        }

        private UIState State { get { return m_form.UIState; } }

        /// <summary>Runs a tool as a click does: it gets its state, then runs when enabled.</summary>
        private void Run(string id)
        {
            m_form.ToolManager.ExecuteTool(id);
            Assert.True(m_form.ToolManager.GetTool(id).Enabled, id);
            Application.DoEvents();
        }

        /// <summary>Answers the next message box with <paramref name="answer"/>; gives its buttons' texts.</summary>
        private string Answer(DialogResult answer, Action action)
        {
            string text = null;
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += delegate
            {
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != m_form && f.Visible);
                if (null == box)
                    return;
                timer.Stop();
                text = string.Join(" ", box.Controls.Cast<Control>().Select(c => c.Text));
                box.DialogResult = answer;
            };
            timer.Start();
            action();
            timer.Dispose();
            return text;
        }

        private MethodGridCtrl Grid
        {
            get { return m_form.Controls.OfType<QuantMethodCtrl>().Single().GridControl as MethodGridCtrl; }
        }

        private UltraGridRow[] CompoundRows
        {
            get { return Grid.Rows[0].ChildBands["FK_Batch_TargetCompound"].Rows.Cast<UltraGridRow>().ToArray(); }
        }

        [Fact]
        public void NewManual_EditRetentionTime_Undo_NewCompound_Validate()
        {
            Run("Method.New.Manual");
            Assert.True(State.EditingMethod);
            Assert.True(State.MethodTablePane.Visible);
            Assert.Single(CompoundRows);

            CompoundRows[0].Cells["RetentionTime"].Value = 2.5;
            Assert.Equal(2.5, State.PresentationState.Context.MethodDataSet.TargetCompound[0].RetentionTime);
            State.Undo();
            Assert.True(State.PresentationState.Context.MethodDataSet.TargetCompound[0].IsRetentionTimeNull());

            Run("Method.NewCompound");
            Assert.Equal(2, CompoundRows.Length);
            Run("Method.Validate");
            Assert.True(State.MethodErrorListPane.Visible);
        }

        [Fact]
        public void SaveTheMethod_ExitAsksToSave_OpenTheSavedMethod()
        {
            Run("Method.New.Manual");
            CompoundRows[0].Cells["CompoundName"].Value = "Alpha";
            CompoundRows[0].Cells["RetentionTime"].Value = 2.0;
            string file = m_temp.Combine("A.m");
            // What Method > Save As runs once its dialog gives the file.
            State.ExecuteCommand(m_form, typeof(CmdSaveMethodAs), file);
            Assert.True(Directory.Exists(file) || File.Exists(file));
            Assert.False(State.EditMethodState.IsDirty);

            CompoundRows[0].Cells["RetentionTime"].Value = 3.0;
            Assert.Equal("Yes No Cancel", Answer(DialogResult.No, () => Run("Method.Exit")));
            Assert.False(State.EditingMethod);
            Assert.True(m_form.WorktablePane.Visible);

            // What Method > Open > From existing file runs once its dialog gives the file.
            State.ExecuteCommand(m_form, typeof(CmdStartMethodEditing));
            State.ExecuteCommand(m_form, typeof(CmdImportMethodFromFile), file);
            Application.DoEvents();
            Assert.Equal("Alpha", CompoundRows.Single().Cells["CompoundName"].Value);
            Assert.Equal(2.0, CompoundRows.Single().Cells["RetentionTime"].Value);
        }

        [Fact]
        public void UpdateRetentionTimes_AfterAnAnalysis_TakesTheCalibrationPeaksTime()
        {
            // A calibration sample with Alpha (300 -> 150) at 2.0 min; the method expects it at 1.9.
            string sample = SampleWriter.Mrm().Write(m_temp.Combine("Batch"), "C1.d");
            File.WriteAllText(Path.Combine(sample, "AcqData", "Sequence.xml"), "<Sequence><Sample><SampleName>C1</SampleName><SampleType>Calibration</SampleType>"
                + "<InstrumentType>QQQ</InstrumentType><Dilution>1</Dilution><Completed>true</Completed></Sample></Sequence>");
            State.ExecuteCommand(m_form, typeof(CmdImportSamplesFromWorklist), new string[] { sample }, State.CurrentBatchId);
            Run("Method.New.Manual");
            CompoundRows[0].Cells["CompoundName"].Value = "Alpha";
            CompoundRows[0].Cells["SelectedMZ"].Value = 300.0;
            CompoundRows[0].Cells["MZ"].Value = 150.0;
            CompoundRows[0].Cells["RetentionTime"].Value = 1.9;
            AppCommandContext context = State.PresentationState.Context;
            context.BatchDataSet.ApplyMethodToAllSamples(context, State.CurrentBatchId);
            context.EndMethodEditing(true);
            State.NavigateSample(State.CurrentSampleId);
            Run("Analyze.AnalyzeBatch");

            Run("Method.Edit");
            State.EditMethodState.NavigateCompound(1);
            Assert.NotNull(Answer(DialogResult.OK, () => Run("Update.RetentionTimes")));
            Assert.InRange(context.MethodDataSet.TargetCompound[0].RetentionTime, 1.99, 2.01);
        }
    }
}
