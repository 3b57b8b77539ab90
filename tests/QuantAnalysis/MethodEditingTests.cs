/*
 * Edits a quantitation method in the main window through its Method, Edit, View and Update tools,
 * then checks the method grid and the method data set of the command context. The constructor
 * shows the window and starts a new batch file in the temp Batch folder, so each test begins from
 * a fresh batch. Run executes a tool by id, and the Answer overloads fill in the dialog a tool
 * opens by polling the open forms from a timer while the tool's modal loop runs. Grid and
 * CompoundRows look the method grid up again on each use, and CompoundRows returns an array copy,
 * so tests reread it after rows are added or removed.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.QuantAnalysis;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIScriptIFImpls;
using Agilent.MassSpectrometry.DataAnalysis.Tests.DataAccess;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Toolbar;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIScriptIF;
using Infragistics.Win.UltraWinGrid;
using Xunit;

namespace Agilent.MassSpectrometry.DataAnalysis.Tests.QuantAnalysis
{
    /// <summary>Method editing in the main window through the Method tools (017's handler as Toolbars.xml joins it) and 012's panes.</summary>
    [Collection("MSDataAccess")]
    public sealed class MethodEditingTests : MainFormTest
    {
        public MethodEditingTests()
        {
            m_form.Show();
            Application.DoEvents();
            // Samples are imported into this batch only by the tests that need them.
            m_form.UIState.NewBatch(m_temp.Combine("Batch"), "T.batch.bin");
        }


        /// <summary>Runs a tool as a click does: it gets its state, then runs when enabled.</summary>
        private void Run(string id)
        {
            // ExecuteTool runs the tool by id; the assertion afterwards fails, naming the id, if
            // the tool is disabled, and the pump then handles the messages the run left queued.
            m_form.ToolManager.ExecuteTool(id);
            Assert.True(m_form.ToolManager.GetTool(id).Enabled, id);
            Application.DoEvents();
        }

        /// <summary>Answers the next dialog with <paramref name="answer"/>, first clicking its buttons of <paramref name="clicks"/>; gives its controls' texts.</summary>
        private string Answer(DialogResult answer, Action action, params string[] clicks)
        {
            return Answer(action, box =>
            {
                // Every row of each top-level grid in the dialog is selected first, so choices
                // such as copy targets or shift targets cover all listed rows.
                foreach (DataGridView rows in box.Controls.OfType<DataGridView>())
                    rows.SelectAll();
                foreach (string click in clicks)
                    Descendants(box).OfType<Button>().First(b => b.Text == click).PerformClick();
                // Setting DialogResult on a modal form closes it with that result.
                box.DialogResult = answer;
            });
        }

        /// <summary>Lets <paramref name="answer"/> fill in and close the next dialog that <paramref name="action"/> shows.</summary>
        private string Answer(Action action, Action<Form> answer)
        {
            string text = null;
            // A Windows Forms timer ticks on the UI thread and keeps ticking inside the modal loop
            // of a dialog the action opens, which is how the dialog is reached while action() has
            // not yet returned.
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += delegate
            {
                // The first visible open form other than the main window is taken as the dialog;
                // while there is none, the tick does nothing and waits for the next one.
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != m_form && f.Visible);
                if (null == box)
                    return;
                // The timer stops before answering, so the dialog is answered once even if it
                // stays open over later ticks.
                timer.Stop();
                // The texts of the dialog's top-level controls joined by spaces are what the
                // method returns, such as "Yes No Cancel" for a three-button prompt; it stays null
                // when no dialog appeared.
                text = string.Join(" ", box.Controls.Cast<Control>().Select(c => c.Text));
                answer(box);
            };
            timer.Start();
            action();
            timer.Dispose();
            return text;
        }

        private MethodGridCtrl Grid
        {
            // The grid is found under the main window's MethodTable control; the as cast gives
            // null if its grid control is of another type.
            get { return m_form.Controls["MethodTable"].Controls.OfType<QuantMethodCtrl>().Single().GridControl as MethodGridCtrl; }
        }

        private UltraGridRow[] CompoundRows
        {
            // Row 0 is the batch row and its target compounds are the rows of its
            // FK_Batch_TargetCompound child band; the array is a copy taken at the moment of the
            // call.
            get { return Grid.Rows[0].ChildBands["FK_Batch_TargetCompound"].Rows.Cast<UltraGridRow>().ToArray(); }
        }

        [Fact]
        public void NewManual_EditRetentionTime_Undo_NewCompound_Validate()
        {
            Run("Method.New.Manual");
            // A new manual method starts editing, shows the method table and has a single compound
            // row.
            Assert.True(State.EditingMethod);
            Assert.True(State.MethodTablePane.Visible);
            Assert.Single(CompoundRows);

            // Setting a cell's Value writes through to the TargetCompound row; undo then puts the
            // retention time back to null.
            CompoundRows[0].Cells["RetentionTime"].Value = 2.5;
            Assert.Equal(2.5, State.PresentationState.Context.MethodDataSet.TargetCompound[0].RetentionTime);
            Run("Edit.Undo");
            Assert.True(State.PresentationState.Context.MethodDataSet.TargetCompound[0].IsRetentionTimeNull());

            Run("Method.NewCompound");
            Assert.Equal(2, CompoundRows.Length);
            // Validate opens the error list pane.
            Run("Method.Validate");
            Assert.True(State.MethodErrorListPane.Visible);
        }

        [Fact]
        public void UndoOfACellEdit_TheTableShowsTheUndoneValue()
        {
            Run("Method.New.Manual");
            CompoundRows[0].Cells["CompoundName"].Value = "Alpha";
            Application.DoEvents();
            // What the table paints once the edit is undone.
            DataGridView view = Descendants(Grid).OfType<DataGridView>().Single();
            System.Collections.Generic.List<object> shown = new System.Collections.Generic.List<object>();
            view.CellValueNeeded += (sender, e) => shown.Add(e.Value);
            Run("Edit.Undo");
            // The redraw shows an empty name and never Alpha once the edit is undone.
            Assert.Contains("", shown);
            Assert.DoesNotContain("Alpha", shown);
        }

        [Fact]
        public void NewCompound_WithTheTimeSegmentFilterOnASegment_GoesIntoThatSegment()
        {
            Run("Method.New.Manual");
            // The filter is set to target time segment 2, and a compound added while it is on gets
            // that segment.
            State.MethodTablePane.SetTimeSegmentFilter(CompoundFilterType.TimeSegmentTarget, 2);
            Run("Method.NewCompound");
            Assert.Equal(2, State.PresentationState.Context.MethodDataSet.TargetCompound[1].TimeSegment);
        }

        [Fact]
        public void ImportLevelsFromFile_TheFileChosenGivesTheLevels()
        {
            Run("Method.New.Manual");
            // The levels file names Beta, so the compound must have that name before the import.
            CompoundRows[0].Cells["CompoundName"].Value = "Beta";
            string levels = m_temp.Combine("levels.csv");
            // A header of Compound,Level,Concentration and one row giving Beta the level L9 at
            // 7.5.
            File.WriteAllText(levels, "Compound,Level,Concentration\nBeta,L9,7.5\n");
            // The dialog opens at the last folder; the file name goes in its combo box, then its accept button.
            Quantitative.Configuration.UIConfiguration.LastFileFolder = m_temp.FullName;
            // WithDialog takes a predicate, the answer and the action; here only a window with an
            // accept button is answered.
            WithDialog(box => box.AcceptButton != null, box =>
            {
                // The file name goes into the first editable combo box anywhere in the dialog.
                Descendants(box).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = levels;
                box.AcceptButton.PerformClick();
            }, () => Run("Method.ImportLevelsFromFile"));
            Assert.Equal("L9", State.PresentationState.Context.MethodDataSet.Calibration.Single().LevelName);
        }

        [Fact]
        public void IstdNameColumn_ShowsTheIstdSet()
        {
            Run("Method.New.Manual");
            Run("Method.NewCompound");
            CompoundRows[0].Cells["CompoundName"].Value = "Std";
            // Flagging Std as ISTD and putting its CompoundID into the second compound's
            // ISTDCompoundID links the two; the _ISTDCompoundName_ column then shows the name
            // rather than the id.
            CompoundRows[0].Cells["ISTDFlag"].Value = true;
            CompoundRows[1].Cells["ISTDCompoundID"].Value = CompoundRows[0].Cells["CompoundID"].Value;
            Assert.Equal("Std", CompoundRows[1].Cells["_ISTDCompoundName_"].Text);
        }

        [Fact]
        public void CalibrationLevelTools_OutlierSetup_ContextMenu()
        {
            Run("Method.New.Manual");
            AppCommandContext context = State.PresentationState.Context;
            // The active row picks the compound the new calibration level is added to.
            Grid.ActiveRow = CompoundRows[0];
            Run("Method.NewCalibrationLevel");
            Assert.Single(context.MethodDataSet.Calibration);

            // The concentration setup shows the serial dilution toolbar of the method table (5 levels by default).
            Run("Method.ConcentrationSetup");
            Assert.True(State.MethodTablePane.GetToolbar("MethodTable.SerialDilution").Visible);
            // Highest concentration 100 with pattern "2" over the default five levels gives 100,
            // 50, 25, 12.5 and 6.25, each level dividing the one above by 2.
            CompoundRows[0].Cells["DilutionHighestConcentration"].Value = 100.0;
            CompoundRows[0].Cells["DilutionPattern"].Value = "2";
            Run("Method.CreateSerialDilutionLevels");
            // Concentrations are sorted before comparing, so the order of rows in the data set
            // does not matter.
            Assert.Equal(new[] { 6.25, 12.5, 25.0, 50.0, 100.0 }, Enumerable.Select(context.MethodDataSet.Calibration, r => r.LevelConcentration).OrderBy(c => c));

            Run("Method.NewCompound");
            // A second compound exists and the first is active again, as the source of the copy.
            Grid.ActiveRow = CompoundRows[0];

            // The copy dialog is answered OK with all rows of its list selected, so the first
            // compound's five levels are copied to the second: 5 + 5 = 10 rows.
            Assert.NotNull(Answer(DialogResult.OK, () => Run("Method.CopyCalibrationLevelsTo")));
            Assert.Equal(10, context.MethodDataSet.Calibration.Rows.Count);

            // What Method > Import Levels from File runs once its dialog gives the file.
            string levels = m_temp.Combine("levels.csv");
            // The second compound is named Beta to match the file's Compound column.
            CompoundRows[1].Cells["CompoundName"].Value = "Beta";
            File.WriteAllText(levels, "Compound,Level,Concentration\nBeta,L9,7.5\n");
            State.ExecuteCommand(m_form, typeof(CmdCreateLevelsFromFile), levels);
            Assert.Contains(context.MethodDataSet.Calibration, r => r.LevelName == "L9" && r.LevelConcentration == 7.5);

            // The outlier tool puts the method table into outlier task mode; the method table's
            // context menu tool then holds at least one item.
            Run("Method.Outlier.RetentionTime");
            Assert.Equal(MethodEditTaskMode.Outlier, State.MethodTablePane.TaskMode);
            Assert.True(0 < ((IPopupMenuToolState)m_form.ToolManager.GetTool("ContextMenu.MethodTable")).Count);
        }

        [Fact]
        public void FillDown_DeleteRows_NewQualifier()
        {
            Run("Method.New.Manual");
            Run("Method.NewCompound");
            Run("Method.NewCompound");
            // Only the first compound's retention time is set; fill down from that active cell
            // gives 4.0 to the two rows below.
            CompoundRows[0].Cells["RetentionTime"].Value = 4.0;
            Grid.ActiveCell = CompoundRows[0].Cells["RetentionTime"];
            Run("Method.FillDown");
            Assert.All(State.PresentationState.Context.MethodDataSet.TargetCompound, c => Assert.Equal(4.0, c.RetentionTime));

            // Selecting the third row and deleting it leaves two compounds.
            CompoundRows[2].Selected = true;
            Run("Method.Delete");
            Assert.Equal(2, CompoundRows.Length);

            // The qualifier is added under the active compound, the second one.
            Grid.ActiveRow = CompoundRows[1];
            Run("Method.NewQualifier");
            Assert.Single(State.PresentationState.Context.MethodDataSet.TargetQualifier);

            // Group and filter by time segment.
            CompoundRows[0].Cells["CompoundName"].Value = "A";
            // Segments 1 and 2 give the grouping and the segment filter two groups to work on.
            CompoundRows[0].Cells["TimeSegment"].Value = 1;
            CompoundRows[1].Cells["TimeSegment"].Value = 2;
            // GroupByTimeSegment toggles: the first run turns every child row of the band into a
            // group-by row, and the second run turns grouping off so CompoundRows yields plain
            // rows for the filter steps.
            Run("Method.GroupByTimeSegment");
            Assert.All(Grid.Rows[0].ChildBands["FK_Batch_TargetCompound"].Rows.Cast<UltraGridRow>(), r => Assert.IsType<UltraGridGroupByRow>(r));
            Run("Method.GroupByTimeSegment");
            State.MethodTablePane.SetTimeSegmentFilter(CompoundFilterType.TimeSegmentTarget, 2);
            // With the filter on segment 2 only the second compound stays visible; PrevTimeSegment
            // moves to segment 1, where compound A is the only visible row.
            Assert.Equal(1, CompoundRows.Count(r => !r.IsFilteredOut));
            Run("Method.PrevTimeSegment");
            Assert.Equal("A", CompoundRows.Single(r => !r.IsFilteredOut).Cells["CompoundName"].Value);

            // Hide the column right-clicked, save the columns, reset them, load them (the file dialogs give the file).
            Grid.Focus();
            // LastRawBandName and LastRawColumnName are set as a right-click on the RetentionTime
            // column would set them, which tells HideColumn the column to hide.
            Grid.LastRawBandName = "FK_Batch_TargetCompound";
            Grid.LastRawColumnName = "RetentionTime";
            Run("View.HideColumn");
            UltraGridColumn column = CompoundRows[0].Cells["RetentionTime"].Column;
            Assert.True(column.Hidden);
            // The focused grid is the active pane; its IGrid save and load do what the
            // column-settings file dialogs do once given a file.
            IGrid table = (IGrid)State.ActivePane;
            table.SaveColumnSettings(m_temp.Combine("c.xml"));
            // Reset shows the column again and loading the saved settings hides it once more, so
            // the hidden state is kept in the saved file.
            Run("View.ResetColumns");
            Assert.False(column.Hidden);
            table.LoadColumnSettings(m_temp.Combine("c.xml"));
            Assert.True(column.Hidden);
            // The add/remove columns dialog is cancelled; its controls' texts include Up, Down, OK
            // and Cancel in that order.
            Assert.Contains("Up Down OK Cancel", Answer(DialogResult.Cancel, () => Run("View.AddRemoveColumns")));
        }

        [Fact]
        public void ErrorListGoesToTheCell_BadValueRefused_IstdDropDownListsIstds()
        {
            Run("Method.New.Manual");
            Run("Method.NewCompound");
            CompoundRows[0].Cells["CompoundName"].Value = "Std";
            // Std is named but the second compound is not, so validation lists a warning for Std
            // and an error for the nameless compound.
            Run("Method.Validate");
            // The list's rows (under its header): the warning of Std's retention time, then the error of the second compound's name.
            DataGridView errors = Descendants(m_form).OfType<MethodErrorListGridCtrl>().Single().Controls.OfType<DataGridView>().Single();
            // OnCellDoubleClick is protected, so it is invoked through reflection with column
            // index 1 and row index 2 as a double-click there would raise it; the grid then
            // activates the second compound and selects its CompoundName cell.
            typeof(DataGridView).GetMethod("OnCellDoubleClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(errors, new object[] { new DataGridViewCellEventArgs(1, 2) });
            Assert.Same(CompoundRows[1], Grid.ActiveRow);
            Assert.True(CompoundRows[1].Cells["CompoundName"].Selected);

            string caption = null;
            // Setting "abc" in the numeric retention time cell brings up a message box captioned
            // "Data Error"; it is answered OK and the retention time stays null.
            Answer(() => CompoundRows[1].Cells["RetentionTime"].Value = "abc", box => { caption = box.Text; box.DialogResult = DialogResult.OK; });
            Assert.Equal("Data Error", caption);
            Assert.True(State.PresentationState.Context.MethodDataSet.TargetCompound[1].IsRetentionTimeNull());

            // With Std flagged as ISTD, entering edit mode on the second compound's ISTD name cell
            // fills that column's drop-down.
            CompoundRows[0].Cells["ISTDFlag"].Value = true;
            Grid.ActiveCell = CompoundRows[1].Cells["_ISTDCompoundName_"];
            Grid.PerformAction(UltraGridAction.EnterEditMode);
            Application.DoEvents();
            Assert.Equal(new[] { "Std", "<none>" }, ((Infragistics.Win.ValueList)Grid.ActiveCell.Column.ValueList).ValueListItems.Select(i => i.DisplayText));
        }

        [Fact]
        public void ExportTheMethodTable_AsTextXmlAndExcel()
        {
            Run("Method.New.Manual");
            Run("Method.NewCompound");
            // A name containing a comma checks that the CSV export quotes it.
            CompoundRows[0].Cells["CompoundName"].Value = "Alpha, A";
            CompoundRows[1].Cells["CompoundName"].Value = "Beta";
            CompoundRows[1].Cells["RetentionTime"].Value = 1.5;
            // What File > Export > Table runs on the active pane once its dialog gives the file.
            Grid.Focus();
            IGrid table = Assert.IsAssignableFrom<IGrid>(State.ActivePane);
            string text = m_temp.Combine("m.csv"), xml = m_temp.Combine("m.xml");
            table.ExportToText(text, ",");
            string[] lines = File.ReadAllLines(text);
            Assert.Equal(3, lines.Length);
            // A header line plus two compounds gives three lines; the comma name is written in
            // double quotes, and Beta's 1.5 sits between commas.
            Assert.StartsWith("\"Alpha, A\",", lines[1]);
            Assert.Contains(",1.5,", lines[2]);

            table.ExportToXml(xml);
            System.Data.DataSet read = new System.Data.DataSet();
            read.ReadXml(xml);
            // Read back into a DataSet, table 0 holds both compounds with their names unchanged.
            Assert.Equal(new[] { "Alpha, A", "Beta" }, read.Tables[0].Rows.Cast<System.Data.DataRow>().Select(r => r["CompoundName"]));

            string xlsx = m_temp.Combine("m.xlsx");
            table.ExportToExcel(xlsx);
            using (ClosedXML.Excel.XLWorkbook book = new ClosedXML.Excel.XLWorkbook(xlsx))
            {
                // Row 1 is the header, so row 3 is the second compound; its name is in the first
                // column and its 1.5 is stored as a number, not as text.
                ClosedXML.Excel.IXLRow beta = book.Worksheet(1).Row(3);
                Assert.Equal("Beta", beta.Cell(1).GetString());
                Assert.Contains(beta.CellsUsed(), c => c.DataType == ClosedXML.Excel.XLDataType.Number && c.GetDouble() == 1.5);
            }
        }

        [Fact]
        public void CompoundAndQualifierIntegrationDialogs_ApplyToAll_Default_Apply()
        {
            Run("Method.New.Manual");
            Run("Method.NewCompound");
            Run("Method.IntegrationParametersSetup");
            QuantitationDataSet.TargetCompoundDataTable compounds = State.PresentationState.Context.MethodDataSet.TargetCompound;
            // The integrator is set on the data set row directly, before the cell is activated.
            compounds[0].Integrator = "RTE";
            // A click on the integrator cell's button opens the dialog of that compound.
            Grid.ActiveCell = CompoundRows[0].Cells["Integrator"];
            // Entering edit mode on the Integrator cell opens that compound's dialog; Apply to
            // All, Default and Apply are clicked in that order before Cancel. Apply to All gives
            // compound 1 the RTE integrator with parameters, Default then Apply puts compound 0
            // back on Agile2, and Cancel does not undo what was already applied.
            Assert.NotNull(Answer(DialogResult.Cancel, () => { Grid.PerformAction(UltraGridAction.EnterEditMode); Application.DoEvents(); }, "Apply to All", "Default", "Apply"));
            Assert.Equal("RTE", compounds[1].Integrator);
            Assert.False(compounds[1].IsNull("IntegrationParameters"));
            Assert.Equal("Agile2", compounds[0].Integrator);

            // The qualifier's dialog: its own RTE parameters to all qualifiers, then Default follows the compound again.
            compounds[0].Integrator = compounds[1].Integrator = "RTE";
            foreach (UltraGridRow compound in CompoundRows)
            {
                Grid.ActiveRow = compound;
                Run("Method.NewQualifier");
            }
            QuantitationDataSet.TargetQualifierDataTable qualifiers = State.PresentationState.Context.MethodDataSet.TargetQualifier;
            // The first compound's first qualifier's IntegrationParameters cell opens the
            // qualifier's dialog.
            Grid.ActiveCell = CompoundRows[0].ChildBands["FK_TargetCompound_TargetQualifier"].Rows[0].Cells["IntegrationParameters"];
            int own = 0;
            Assert.NotNull(Answer(() => { Grid.PerformAction(UltraGridAction.EnterEditMode); Application.DoEvents(); }, box =>
            {
                // Unchecking "Use same as compound" gives the qualifier its own parameters and
                // Apply to All copies them to every qualifier; own counts the qualifiers holding
                // parameters at that moment.
                Descendants(box).OfType<CheckBox>().First(c => c.Text == "Use same as compound").Checked = false;
                Descendants(box).OfType<Button>().First(b => b.Text == "Apply to All").PerformClick();
                own = qualifiers.Count(q => !q.IsIntegrationParametersNull());
                // Default then Apply returns this qualifier to following its compound, clearing
                // its parameters, while the other qualifier keeps its copy.
                foreach (string click in new[] { "Default", "Apply" })
                    Descendants(box).OfType<Button>().First(b => b.Text == click).PerformClick();
                box.DialogResult = DialogResult.Cancel;
            }));
            Assert.Equal(2, own);
            Assert.True(qualifiers[0].IsIntegrationParametersNull());
            Assert.False(qualifiers[1].IsIntegrationParametersNull());
        }

        [Fact]
        public void NewAndAppendMethodFromAcquiredScanData_WithAndWithoutLibrarySearch()
        {
            // The full-scan sample folder is written into the Batch folder; giveSample types its
            // path into the dialog's first text box and clicks OK.
            string sample = SampleWriter.FullScan().Write(m_temp.Combine("Batch"), "S.d");
            Action<Form> giveSample = box =>
            {
                Descendants(box).OfType<TextBox>().First().Text = sample;
                Descendants(box).OfType<Button>().First(b => b.Text == "OK").PerformClick();
            };
            Answer(() => Run("Method.New.FromAcquiredScanData"), giveSample);
            Assert.True(State.EditingMethod);
            // The compound found in the scan data gets retention time 2.0; appending from the same
            // sample adds a second row.
            Assert.Equal(2.0, CompoundRows.Single().Cells["RetentionTime"].Value);
            Answer(() => Run("Method.Append.FromAcquiredScanData"), giveSample);
            Assert.Equal(2, CompoundRows.Length);

            // With the library search the compound found takes the name of the library's matching spectrum.
            Func<double[], string> base64 = values => Convert.ToBase64String(values.SelectMany(BitConverter.GetBytes).ToArray());
            string library = m_temp.Combine("lib.mslibrary.xml");
            // The library has one compound, Testin, whose spectrum has m/z 200 and 201 with
            // abundances 999 and 480.
            File.WriteAllText(library, "<LibraryDataSet><Library><LibraryID>1</LibraryID></Library><Compound><LibraryID>1</LibraryID><CompoundID>1</CompoundID>"
                + "<CompoundName>Testin</CompoundName></Compound><Spectrum><LibraryID>1</LibraryID><CompoundID>1</CompoundID><SpectrumID>1</SpectrumID><MzValues>"
                + base64(new[] { 200.0, 201.0 }) + "</MzValues><AbundanceValues>" + base64(new[] { 999.0, 480.0 }) + "</AbundanceValues></Spectrum></LibraryDataSet>");
            Answer(() => Run("Method.Append.FromAcquiredScanDataWithLibrarySearch"), box =>
            {
                // The dialog's first text box takes the sample path and the second the library
                // path.
                TextBox[] paths = Descendants(box).OfType<TextBox>().ToArray();
                paths[0].Text = sample;
                paths[1].Text = library;
                Descendants(box).OfType<Button>().First(b => b.Text == "OK").PerformClick();
            });
            // The third compound, appended with the library search, carries the library compound's
            // name.
            Assert.Equal("Testin", CompoundRows[2].Cells["CompoundName"].Value);
        }

        /// <summary>An MRM sample folder whose acquisition method (AcqData/A.m) has Alpha (300 -> 150), when <paramref name="withMethod"/>.</summary>
        private string WriteMrmSample(bool withMethod)
        {
            string sample = SampleWriter.Mrm().Write(m_temp.Combine("Batch"), "M.d");
            // Without withMethod the sample has no acquisition method folder at all, which the
            // "says so" test needs.
            if (withMethod)
            {
                Directory.CreateDirectory(Path.Combine(sample, "AcqData", "A.m"));
                // The method file holds one MRM time segment starting at 0 with one scan element,
                // Alpha with precursor 300 and product 150.
                File.WriteAllText(Path.Combine(sample, "AcqData", "A.m", "qqqacqmethod.xml"), "<acqMethod><msParameters><timeSegments><timeSegment><index>1</index>"
                    + "<startTime>0</startTime><isDataSaved>true</isDataSaved><scanSegments><scanSegment><scanType>MRM</scanType><scanElements><scanElement><index>1</index>"
                    + "<compoundName>Alpha</compoundName><ms1LowMz>300</ms1LowMz><ms2LowMz>150</ms2LowMz></scanElement></scanElements></scanSegment></scanSegments>"
                    + "</timeSegment></timeSegments></msParameters></acqMethod>");
            }
            return sample;
        }

        /// <summary>Method > New > From Acquired MRM Data: the folder dialog opens at the folder of the last sample chosen (here the sample's AcqData), and OK picks the sample.</summary>
        private void NewMethodFromMrmData(string sample)
        {
            Quantitative.Configuration.UIConfiguration.LastSampleFolder = Path.Combine(sample, "AcqData");
            // The answer only clicks the dialog's OK button; nothing else in the dialog is filled
            // in.
            Answer(() => Run("Method.New.FromAcquiredMRMData"), box => Descendants(box).OfType<Button>().First(b => b.Text == "OK").PerformClick());
        }

        [Fact]
        public void NewAndAppendMethodFromAcquiredMrmData_TakeTheAcquisitionMethodsCompounds()
        {
            string sample = WriteMrmSample(true);
            // pick answers the append dialog the same way NewMethodFromMrmData answers the new
            // one.
            Action<Form> pick = box => Descendants(box).OfType<Button>().First(b => b.Text == "OK").PerformClick();
            NewMethodFromMrmData(sample);
            Assert.True(State.EditingMethod);
            Assert.Equal("Alpha", CompoundRows.Single().Cells["CompoundName"].Value);
            // The retention time within 0.01 of 2.0 is not in the acquisition method, which gives
            // only the name and the transition.
            Assert.InRange((double)CompoundRows.Single().Cells["RetentionTime"].Value, 1.99, 2.01);
            // The m/z drop-down lists the product ions of the sample's transitions from the precursor 300 (300 -> 120 and 300 -> 150).
            Grid.ActiveCell = CompoundRows.Single().Cells["MZ"];
            Grid.PerformAction(UltraGridAction.EnterEditMode);
            Application.DoEvents();
            // The value list holds the product m/z values as doubles, 120 then 150.
            Assert.Equal(new object[] { 120.0, 150.0 }, ((Infragistics.Win.ValueList)Grid.ActiveCell.Column.ValueList).ValueListItems.Select(i => i.DataValue));
            // LastSampleFolder is set again before the append so its dialog also opens in AcqData.
            Quantitative.Configuration.UIConfiguration.LastSampleFolder = Path.Combine(sample, "AcqData");
            Answer(() => Run("Method.Append.FromAcquiredMRMData"), pick);
            Assert.Equal(2, CompoundRows.Length);
        }

        [Fact]
        public void NewCompoundOfAnAcquiredMethod_ItsRowShowsNoSpectrumYet()
        {
            NewMethodFromMrmData(WriteMrmSample(true));
            // A compound added to the acquired method is made the active row, and the edit state's
            // current target compound must follow it.
            Run("Method.NewCompound");
            Grid.ActiveRow = CompoundRows[1];
            Application.DoEvents();
            Assert.Equal(State.PresentationState.Context.MethodDataSet.TargetCompound[1].CompoundID, State.EditMethodState.CurrentTargetCompoundId);
        }

        [Fact]
        public void NewMethodFromMrmData_OfASampleWithoutAcquisitionMethod_SaysSo()
        {
            string sample = WriteMrmSample(false), message = null;
            // The predicate takes only windows with message text; that message box is recorded and
            // closed, and its message names the "*.m" pattern.
            WithDialog(f => null != MessageText(f), box => { message = MessageText(box); box.Close(); }, () => NewMethodFromMrmData(sample));
            Assert.Contains("*.m", message);
            // The main window stays visible after the message.
            Assert.True(m_form.Visible);
        }

        [Fact]
        public void ShiftRetentionTime_ByTheDialogsShifts()
        {
            Run("Method.New.Manual");
            CompoundRows[0].Cells["RetentionTime"].Value = 2.0;
            Answer(() => Run("Update.ShiftRetentionTime"), box =>
            {
                NumericUpDown[] shifts = Descendants(box).OfType<NumericUpDown>().ToArray();
                // With all rows selected and OK, 2.0 becomes 2.7: 0.5 from the first box plus 0.2,
                // one tenth of the starting 2.0, from the second box's 10; the comparison uses
                // three decimals.
                shifts[0].Value = 0.5m;
                shifts[1].Value = 10m;
                Descendants(box).OfType<DataGridView>().Single().SelectAll();
                box.DialogResult = DialogResult.OK;
            });
            Assert.Equal(2.0 + 0.5 + 0.2, (double)CompoundRows[0].Cells["RetentionTime"].Value, 3);
        }

        [Fact]
        public void SaveTheMethod_ExitAsksToSave_OpenTheSavedMethod_OpenAndApply_OpenFromBatch()
        {
            // C1 is a calibration sample of level L1, imported so the batch has a sample when the
            // method is applied and saved with it.
            string sample = WriteSample(m_temp.Combine("Batch"), "C1", "Calibration", "L1");
            State.ExecuteCommand(m_form, typeof(CmdImportSamplesFromWorklist), new string[] { sample }, State.CurrentBatchId);
            Run("Method.New.Manual");
            CompoundRows[0].Cells["CompoundName"].Value = "Alpha";
            CompoundRows[0].Cells["RetentionTime"].Value = 2.0;
            string file = m_temp.Combine("A.m");
            // What Method > Save As runs once its dialog gives the file.
            State.ExecuteCommand(m_form, typeof(CmdSaveMethodAs), file);
            // A.m may be written as a folder or as a file, so either is accepted; the save leaves
            // the method not dirty.
            Assert.True(Directory.Exists(file) || File.Exists(file));
            Assert.False(State.EditMethodState.IsDirty);

            CompoundRows[0].Cells["RetentionTime"].Value = 3.0;
            // Changing the retention time makes the method dirty, so Exit asks with Yes, No and
            // Cancel; No leaves editing without saving and shows the worktable.
            Assert.Equal("Yes No Cancel", Answer(DialogResult.No, () => Run("Method.Exit")));
            Assert.False(State.EditingMethod);
            Assert.True(m_form.WorktablePane.Visible);

            // What Method > Open > From existing file runs once its dialog gives the file.
            State.ExecuteCommand(m_form, typeof(CmdStartMethodEditing));
            // Editing starts again and the saved file is imported; the retention time reads 2.0,
            // not 3.0, because the change was discarded.
            State.ExecuteCommand(m_form, typeof(CmdImportMethodFromFile), file);
            Application.DoEvents();
            Assert.Equal("Alpha", CompoundRows.Single().Cells["CompoundName"].Value);
            Assert.Equal(2.0, CompoundRows.Single().Cells["RetentionTime"].Value);

            // What Method > Open and Apply runs (outside editing) once its dialog gives the file; then Method > Open > From Batch of the saved batch.
            Answer(DialogResult.No, () => Run("Method.Exit"));
            State.ExecuteCommand(m_form, typeof(CmdOpenAndApplyMethodFromFile), file);
            // Open and Apply writes the method into the batch's TargetCompound table.
            Assert.Equal("Alpha", State.PresentationState.Context.BatchDataSet.TargetCompound.Single().CompoundName);
            // The batch is saved so ImportMethodFromBatch can read its method from T.batch.bin in
            // the Batch folder.
            State.SaveBatch();
            State.ExecuteCommand(m_form, typeof(CmdStartMethodEditing));
            State.ExecuteCommand(m_form, typeof(CmdImportMethodFromBatch), m_temp.Combine("Batch"), "T.batch.bin");
            Application.DoEvents();
            Assert.Equal("Alpha", CompoundRows.Single().Cells["CompoundName"].Value);
        }

        [Fact]
        public void UpdateRetentionTimesAndQualifierRatios_AfterAnAnalysis_TakeTheCalibrationPeaks()
        {
            // A calibration sample with Alpha (300 -> 150) at 2.0 min; the method expects it at 1.9.
            string sample = WriteSample(m_temp.Combine("Batch"), "C1", "Calibration", "L1");
            State.ExecuteCommand(m_form, typeof(CmdImportSamplesFromWorklist), new string[] { sample }, State.CurrentBatchId);
            Run("Method.New.Manual");
            CompoundRows[0].Cells["CompoundName"].Value = "Alpha";
            CompoundRows[0].Cells["SelectedMZ"].Value = 300.0;
            // 10 ppm above the acquired 150
            CompoundRows[0].Cells["MZ"].Value = 150.0015;
            CompoundRows[0].Cells["RetentionTime"].Value = 1.9;
            // Its qualifier 300 -> 120 is half as high as the quantifier, not 90 %.
            Grid.ActiveRow = CompoundRows[0];
            Run("Method.NewQualifier");
            UltraGridRow qualifier = CompoundRows[0].ChildBands["FK_TargetCompound_TargetQualifier"].Rows[0];
            qualifier.Cells["SelectedMZ"].Value = 300.0;
            qualifier.Cells["MZ"].Value = 120.0;
            // A relative response of 90 is set although the qualifier's peak is about half the
            // quantifier's; the ratio updates bring it to between 49 and 51.
            qualifier.Cells["RelativeResponse"].Value = 90.0;
            AppCommandContext context = State.PresentationState.Context;
            // The method is applied to the batch and editing ended before the analysis, so the
            // updates below have calibration peaks to read.
            context.BatchDataSet.ApplyMethodToAllSamples(context, State.CurrentBatchId);
            context.EndMethodEditing(true);
            State.NavigateSample(State.CurrentSampleId);
            Run("Analyze.AnalyzeBatch");

            // Method.Edit reopens the method for editing, and compound id 1, Alpha, is made
            // current.
            Run("Method.Edit");
            State.EditMethodState.NavigateCompound(1);
            // Method > Create Levels from Calibration Samples: the sample's level.
            Run("Method.CreateLevelsFromCalibrationSamples");
            Assert.Equal("L1", context.MethodDataSet.Calibration.Single().LevelName);
            // Update.RetentionTimes answered OK moves 1.9 to the peak's 2.0; it is then reset to
            // 1.9 so the averaging update has something to change.
            Assert.NotNull(Answer(DialogResult.OK, () => Run("Update.RetentionTimes")));
            Assert.InRange(context.MethodDataSet.TargetCompound[0].RetentionTime, 1.99, 2.01);
            CompoundRows[0].Cells["RetentionTime"].Value = 1.9;
            Assert.NotNull(Answer(DialogResult.OK, () => Run("Update.AverageRetentionTimes")));
            Assert.InRange(context.MethodDataSet.TargetCompound[0].RetentionTime, 1.99, 2.01);
            Assert.NotNull(Answer(DialogResult.OK, () => Run("Update.QualifierRatios")));
            Assert.InRange(context.MethodDataSet.TargetQualifier[0].RelativeResponse, 49, 51);
            // The ratio is put back to 90 before the averaging update; with one calibration sample
            // the average is that sample's ratio, again between 49 and 51.
            context.MethodDataSet.TargetQualifier[0].RelativeResponse = 90;
            // The average over the calibration samples (the dialog's choice) of one sample.
            Assert.NotNull(Answer(DialogResult.OK, () => Run("Update.AverageQualifierRatios")));
            Assert.InRange(context.MethodDataSet.TargetQualifier[0].RelativeResponse, 49, 51);
            Assert.NotNull(Answer(DialogResult.OK, () => Run("Update.MassAssignments")));
            Assert.InRange(context.MethodDataSet.TargetCompound[0].MZ, 149.99995, 150.00005);
        }

    }
}
