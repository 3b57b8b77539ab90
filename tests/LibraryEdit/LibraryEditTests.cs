/*
 * Tests the library editor through the same command objects, UI context and controls that its
 * menus and panes use, each time on a fresh copy of the small library in a per-test temporary
 * folder. OpenSmall copies and opens that library in the shared context, and NewGrid binds a
 * compound grid to the same UI context, so selection and edits reach both. Background work reports
 * back through the message loop, so WaitFor pumps it. Answering closes modal windows from a
 * WinForms timer while the action that opened them is still blocked. Non-public members of the
 * main form, context, properties grid and DataGridView are reached through reflection.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Agilent.MassSpectrometry.CommandModel;
using Agilent.MassSpectrometry.CommandModel.Model;
using Agilent.MassSpectrometry.DataAnalysis.LibraryEdit;
using Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.Commands;
using Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.Controls;
using Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.Controls.CompoundGrid;
using Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.Controls.Dialogs;
using Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.Controls.PropertiesGrid;
using Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.Controls.SpectrumPlot;
using Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.DataAccess;
using Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.Utils;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.CommandLineParse;
using Xunit;
using AppContext = Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.Commands.AppContext;

namespace Agilent.MassSpectrometry.DataAnalysis.Tests.LibraryEdit
{
    /// <summary>
    /// The library editor's jobs, run through its commands as its menus and panes run them, on a copy of
    /// data/LibraryEdit/small.mslibrary.xml (compounds 1 and 2 with one spectrum each, compound 3 empty).
    /// </summary>
    public sealed class LibraryEditTests : IDisposable
    {
        private readonly TempFolder m_temp = new TempFolder();
        /// <summary>
        /// Holds the AppContext that Context and Access read through, so Access always shows
        /// whichever library is open now.
        /// </summary>
        private readonly UIContext m_ui = new UIContext();

        private AppContext Context { get { return m_ui.AppContext; } }
        private LibraryAccessBase Access { get { return Context.LibraryAccess; } }

        public void Dispose()
        {
            // The UI context is disposed before the folder that holds the library it may still
            // have open.
            m_ui.Dispose();
            m_temp.Dispose();
        }

        private string OpenSmall(bool readOnly = false)
        {
            string path = m_temp.Combine("small.mslibrary.xml");
            // Overwrites any earlier copy, so a test can open the same file again in a second
            // context, as the main form tests do with the path this returns.
            File.Copy(TestData.Path("LibraryEdit", "small.mslibrary.xml"), path, true);
            new OpenLibrary(Context, path, MSLibraryFormat.Xml, readOnly).Execute();
            return path;
        }

        private CompoundGridView NewGrid()
        {
            CompoundGridView grid = new CompoundGridView();
            grid.UIContext = m_ui;
            // CreateControl makes the grid's handle without showing it; the columns are set up
            // after that.
            grid.CreateControl();
            grid.InitColumns();
            return grid;
        }

        /// <summary>
        /// Runs the message loop until the condition holds (work the program does in the background
        /// reports back through it), or for two seconds at most.
        /// </summary>
        private static void WaitFor(Func<bool> condition)
        {
            // At most 200 rounds of DoEvents plus 10 ms, about 2 s in all. It returns quietly when
            // time runs out, so the asserts that follow report any failure.
            for (int i = 0; i < 200 && !condition(); i++)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        /// <summary>
        /// Searches nested controls and clicks the first control with that name; throws when none
        /// exists.
        /// </summary>
        private static void Click(Form form, string button)
        {
            ((Button)form.Controls.Find(button, true)[0]).PerformClick();
        }

        /// <summary>
        /// Runs the action while a timer hands each modal window it opens (dialog or message box), in turn,
        /// to the next answer; returns how many were answered.
        /// </summary>
        private static int Answering(Action action, params Action<Form>[] answers)
        {
            // Forms already given an answer, so each modal window gets one answer, in the order
            // the windows appear.
            List<Form> seen = new List<Form>();
            using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer())
            {
                timer.Interval = 50;
                // A WinForms timer ticks on the UI thread, and a modal window runs its own message
                // loop, so these ticks keep coming while action() is blocked in ShowDialog.
                timer.Tick += delegate
                {
                    foreach (Form form in Application.OpenForms)
                    {
                        // Once every answer has been used, later modal windows are left alone, and
                        // the count returned shows that they were not answered.
                        if (form.Modal && !seen.Contains(form) && seen.Count < answers.Length)
                        {
                            // Posted rather than run at once, so the answer runs inside the modal
                            // loop after this tick. The break hands out at most one window per
                            // tick.
                            form.BeginInvoke(answers[seen.Count], form);
                            seen.Add(form);
                            break;
                        }
                    }
                };
                timer.Start();
                action();
            }
            return seen.Count;
        }

        private static MainForm ShowMainForm(out UIContext ui)
        {
            MainForm form = new MainForm();
            form.Show();
            // The form's UIContext property is non-public, so it is read through reflection.
            ui = (UIContext)typeof(MainForm).GetProperty("UIContext", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form, null);
            return form;
        }

        private object Compound(int id, string name) { return Access.GetCompoundProperty(id, name); }
        /// <summary>
        /// Always reads spectrum 1 of the compound; every compound in these tests has at most that
        /// one spectrum.
        /// </summary>
        private object Spectrum(int id, string name) { return Access.GetSpectrumProperty(id, 1, name); }

        [Fact]
        public void NewLibrary_ImportJcamp_Save_Reopen()
        {
            string path = m_temp.Combine("new.mslibrary.xml");
            new CreateLibrary(Context, path, MSLibraryFormat.Xml).Execute();
            // Import returns the new compound ids, 1 and 2 in an empty library. It marks the
            // context dirty, and the save clears that again.
            int[] ids = (int[])new ImportJCAMP(Context, new[] { TestData.Path("LibraryEdit", "two.jdx") }).Execute();
            Assert.Equal(new[] { 1, 2 }, ids);
            Assert.True(Context.IsDirty);
            new SaveLibrary(Context).Execute();
            Assert.False(Context.IsDirty);
            new CloseLibrary(Context).Execute();

            new OpenLibrary(Context, path, MSLibraryFormat.Xml, false).Execute();
            Assert.Equal(2, Access.CompoundCount);
            Assert.Equal("Test Compound B", Compound(2, "CompoundName"));
            Assert.Equal("C2H6O", Compound(1, "Formula"));
            // Imported peaks are normalized and their derived values filled, as for edited peaks.
            Assert.Equal(new[] { 29.0, 31.0, 32.0 }, SpectrumUtils.Base64ToDoubleArray((string)Spectrum(2, "MzValues")));
            // The base peak at m/z 31 is stored as 9999 and the others are scaled with it. The
            // scaled values are not exact, so RoundedComparer accepts a difference under 0.01.
            Assert.Equal(new[] { 6399.36, 9999.0, 6699.33 }, SpectrumUtils.Base64ToDoubleArray((string)Spectrum(2, "AbundanceValues")), new RoundedComparer());
            Assert.Equal(3, Spectrum(2, "NumberOfPeaks"));
            Assert.Equal(31.0, Spectrum(2, "BasePeakMZ"));
            Assert.Equal("29,31,32", Spectrum(2, "MzSignature"));
        }

        [Fact]
        public void SaveAsBinary_OpenReadOnly_SaveIsRefused()
        {
            OpenSmall();
            string bin = m_temp.Combine("small.mslibrary.bin");
            // Save As switches the context's format to Binary. The close and read-only open then
            // check that the binary file keeps all 3 compounds and 2 spectra.
            new SaveLibraryAs(Context, bin, MSLibraryFormat.Binary).Execute();
            Assert.Equal(MSLibraryFormat.Binary, Context.Format);
            new CloseLibrary(Context).Execute();

            new OpenLibrary(Context, bin, MSLibraryFormat.Binary, true).Execute();
            Assert.True(Context.IsReadOnly);
            Assert.Equal(3, Access.CompoundCount);
            Assert.Equal(2, Access.SpectrumCount);
            Assert.Equal("64-17-5", Compound(1, "CASNumber"));
            Assert.Equal(9999.0, Spectrum(1, "BasePeakAbundance"));
            // A read-only library refuses Save with a CommandException rather than writing.
            Assert.Throws<CommandException>(() => new SaveLibrary(Context).Execute());
        }

        [Fact]
        public void NewLibraryNeverSaved_IsDeletedOnClose()
        {
            string path = m_temp.Combine("unsaved.mslibrary.xml");
            new CreateLibrary(Context, path, MSLibraryFormat.Xml).Execute();
            // Creating a library writes its file at once; closing before any save deletes that
            // file again.
            Assert.True(File.Exists(path));
            new CloseLibrary(Context).Execute();
            Assert.False(File.Exists(path));
            Assert.False(Context.IsOpen);
        }

        [Fact]
        public void OpenErrors_BecomeCommandExceptions()
        {
            // Three kinds of open failure: XML with no library row, a missing file, and a text
            // file opened as binary. Each one becomes a CommandException and leaves no library
            // open.
            string noLibraryRow = m_temp.Combine("empty.mslibrary.xml");
            File.WriteAllText(noLibraryRow, "<LibraryDataSet />");
            Assert.Throws<CommandException>(() => new OpenLibrary(Context, noLibraryRow, MSLibraryFormat.Xml, false).Execute());
            Assert.Throws<CommandException>(() => new OpenLibrary(Context, m_temp.Combine("missing.mslibrary.xml"), MSLibraryFormat.Xml, false).Execute());
            string notBinary = m_temp.Combine("text.mslibrary.bin");
            File.WriteAllText(notBinary, "not a library");
            Assert.Throws<CommandException>(() => new OpenLibrary(Context, notBinary, MSLibraryFormat.Binary, false).Execute());
            Assert.False(Context.IsOpen);
        }

        [Fact]
        public void ImportJcamp_WithoutSpectrum_IsRefused_AndUndoRemovesImport()
        {
            OpenSmall();
            // The refused import changes nothing. two.jdx then adds 2 compounds (3 to 5), and one
            // undo removes both. Redo brings back their spectra as well: 2 + 2 = 4.
            Assert.Throws<CommandException>(() => new ImportJCAMP(Context, new[] { TestData.Path("LibraryEdit", "bad.jdx") }).Execute());
            new ImportJCAMP(Context, new[] { TestData.Path("LibraryEdit", "two.jdx") }).Execute();
            Assert.Equal(5, Access.CompoundCount);
            new UndoCommand(Context).Execute();
            Assert.Equal(3, Access.CompoundCount);
            new RedoCommand(Context).Execute();
            Assert.Equal(5, Access.CompoundCount);
            Assert.Equal(4, Access.SpectrumCount);
        }

        [Fact]
        public void EditCompoundCell_UndoRedo()
        {
            OpenSmall();
            new SetCompoundProperty(Context, 2, "CompoundName", "Renamed").Execute();
            Assert.Equal("Renamed", Compound(2, "CompoundName"));
            // An edit also stamps LastEditDateTime with the current time.
            Assert.True((DateTime)Compound(2, "LastEditDateTime") > DateTime.Now.AddMinutes(-1));
            new UndoCommand(Context).Execute();
            Assert.Equal("Test Compound B", Compound(2, "CompoundName"));
            // CanRedo belongs to ICommandHistory, which AppContext implements, hence the cast.
            Assert.True(((ICommandHistory)Context).CanRedo);
            new RedoCommand(Context).Execute();
            Assert.Equal("Renamed", Compound(2, "CompoundName"));
        }

        [Fact]
        public void EditPeaks_NormalizesAndDerives_DerivedColumnsRefused()
        {
            OpenSmall();
            SetSpectrumProperty cmd = new SetSpectrumProperty(Context);
            // Both arrays are set on one command before Execute, so the peaks change together as
            // one undo step. Normalizing 10 and 20 puts the largest at 9999 and scales 10 by
            // 9999/20, giving 4999.5.
            cmd.SetProperty(1, 1, "MzValues", SpectrumUtils.DoubleArrayToBase64(new[] { 50.0, 60.0 }));
            cmd.SetProperty(1, 1, "AbundanceValues", SpectrumUtils.DoubleArrayToBase64(new[] { 10.0, 20.0 }));
            cmd.Execute();
            Assert.Equal(new[] { 4999.5, 9999.0 }, SpectrumUtils.Base64ToDoubleArray((string)Spectrum(1, "AbundanceValues")));
            Assert.Equal(2, Spectrum(1, "NumberOfPeaks"));
            Assert.Equal(60.0, Spectrum(1, "HighestMz"));
            Assert.Equal("50,60", Spectrum(1, "MzSignature"));
            // An ordinary property such as Owner is stored as given, but a derived one such as
            // BasePeakMZ is refused.
            new SetSpectrumProperty(Context, 1, 1, "Owner", "me").Execute();
            Assert.Equal("me", Spectrum(1, "Owner"));
            Assert.Throws<CommandException>(() => new SetSpectrumProperty(Context, 1, 1, "BasePeakMZ", 3.0).Execute());
        }

        [Fact]
        public void NewCompound_NewSpectrum_Undo()
        {
            OpenSmall();
            NewCompound nc = new NewCompound(Context);
            nc.Execute();
            // The new compound takes the next id, 4, and is displayed at once.
            Assert.Equal(4, nc.CompoundId);
            Assert.Equal(4, Access.DisplayedCompoundCount);
            // The new spectrum gets id 2 under compound 1. The undo that follows removes only that
            // spectrum, the last command run.
            Assert.Equal(2, new NewSpectrum(Context, 1).Execute());
            Assert.Equal(new[] { 1, 2 }, Access.GetSpectrumIds(1));
            new UndoCommand(Context).Execute();
            Assert.Equal(new[] { 1 }, Access.GetSpectrumIds(1));
        }

        [Fact]
        public void DeleteFirstCompound_UndoPutsItBackFirst()
        {
            OpenSmall();
            Delete del = new Delete(Context);
            // Deleting compound 1 takes its spectrum with it: compounds go from 3 to 2 and spectra
            // from 2 to 1. The undo puts the compound back at display index 0, not at the end.
            del.DeleteCompound(new CompoundKey(1));
            del.Execute();
            Assert.Equal(2, Access.CompoundCount);
            Assert.Equal(1, Access.SpectrumCount);
            new UndoCommand(Context).Execute();
            Assert.Equal(2, Access.SpectrumCount);
            Assert.Equal(1, Access.GetCompoundIdFromDisplayIndex(0));
        }

        [Fact]
        public void Search_WithConditions_ThenClear()
        {
            OpenSmall();
            SearchConditions conditions = new SearchConditions();
            // Only compound 1 meets both conditions.
            conditions.Add(new SearchCondition("CompoundName", false, SearchOperatorType.Contains, "Compound"));
            conditions.Add(new SearchCondition("MolecularWeight", false, SearchOperatorType.Greater, 40.0));
            using (ManualResetEvent abort = new ManualResetEvent(false))
            {
                // The progress callback ignores its reports, and the abort event is never set, so
                // the search runs to the end.
                Context.Search(conditions, delegate(double percent, bool changed) { }, abort);
            }
            Assert.Equal(1, Access.DisplayedCompoundCount);
            Assert.Equal(1, Access.GetCompoundIdFromDisplayIndex(0));
            // Clearing the search displays all 3 compounds again.
            Context.ClearSearch();
            Assert.Equal(3, Access.DisplayedCompoundCount);
        }

        [Fact]
        public void RunScript_AndCommandLog()
        {
            OpenSmall();
            StringWriter log = new StringWriter();
            ((ICommandHistory)Context).RegisterLogListener(new TextWriterLogListener(log, new CodeDomLogFormatter("CSharp")));
            Context.RunScript(new StringReader("new SetCompoundProperty(CmdContext, 3, \"CompoundName\", \"Scripted\").Execute();"),
                null, false, "CSharp", null, null);
            Assert.Equal("Scripted", Compound(3, "CompoundName"));
            Assert.Contains("SetCompoundProperty", log.ToString());
            Assert.Contains("\"Scripted\"", log.ToString());
            // A script that fails to compile surfaces as a LibraryEditException, not as a
            // CommandException.
            Assert.Throws<LibraryEditException>(() => Context.RunScript(new StringReader("this does not compile"), null, false, "CSharp", null, null));
        }

        [Fact]
        public void Grid_CopyPasteDelete_Compounds()
        {
            OpenSmall();
            using (CompoundGridView grid = NewGrid())
            {
                Assert.Equal(3, grid.RowCount);
                // Selection goes through the shared UI context, and the grid follows it: compound
                // 1 is row 0.
                m_ui.SelectCompounds(new[] { new CompoundKey(1) });
                Assert.True(grid.Rows[0].Selected);
                Assert.True(grid.CanCopy);
                grid.Copy();
                Assert.True(grid.CanPaste);
                // Pasting runs at once. It adds compound 4, a copy of compound 1 with the same
                // peaks, and selects it.
                grid.Paste();
                Assert.Equal(4, Access.CompoundCount);
                Assert.Equal("Test Compound A", Compound(4, "CompoundName"));
                Assert.Equal(Spectrum(1, "MzValues"), Spectrum(4, "MzValues"));
                Assert.Equal(new[] { new CompoundKey(4) }, new List<CompoundKey>(m_ui.SelectedCompoundKeys));
                // The pane runs Delete in the background and reports back through the message loop.
                grid.Delete();
                // Waits on the grid rather than the library, because the grid's rows change only
                // when the background delete reports back.
                WaitFor(() => 3 == grid.RowCount);
                Assert.Equal(3, Access.CompoundCount);
                Assert.Equal(3, grid.RowCount);
            }
        }

        [Fact]
        public void Grid_CutThenPaste_BringsTheCompoundBackWithItsSpectrum()
        {
            OpenSmall();
            using (CompoundGridView grid = NewGrid())
            {
                m_ui.SelectCompounds(new[] { new CompoundKey(2) });
                Assert.True(grid.CanCut);
                // Cut deletes compound 2 with its spectrum in the background; the copy stays on
                // the clipboard.
                grid.Cut();
                WaitFor(() => 2 == grid.RowCount);
                Assert.Equal(2, Access.CompoundCount);
                Assert.Equal(1, Access.SpectrumCount);
                // The paste is not waited for: the compound comes back at once as id 4, with its
                // name and peaks.
                grid.Paste();
                Assert.Equal(3, grid.RowCount);
                Assert.Equal("Test Compound B", Compound(4, "CompoundName"));
                Assert.Equal(new[] { 29.0, 31.0, 32.0 }, SpectrumUtils.Base64ToDoubleArray((string)Spectrum(4, "MzValues")));
            }
        }

        [Fact]
        public void ColumnsDialog_HidesAndShowsColumns_DefaultRestores()
        {
            OpenSmall();
            using (CompoundGridView grid = NewGrid())
            using (ColumnsDialog dialog = new ColumnsDialog(grid))
            {
                dialog.Show();
                // m_listBoxFrom lists hidden columns and m_listBoxTo lists visible ones;
                // CompoundID comes first among the visible.
                ListBox hidden = (ListBox)dialog.Controls.Find("m_listBoxFrom", true)[0];
                ListBox visible = (ListBox)dialog.Controls.Find("m_listBoxTo", true)[0];
                Assert.Equal(grid.Columns["CompoundID"].HeaderText, visible.Items[0].ToString());
                visible.SelectedIndex = 0;
                Click(dialog, "m_buttonRemove");
                // After the removal, the first hidden entry is the column this test shows again;
                // the assert further on shows that it is not CompoundID.
                string shown = hidden.Items[0].ToString();
                // Clears any other selection first, so Add moves only this one column.
                hidden.ClearSelected();
                hidden.SelectedIndex = hidden.FindStringExact(shown);
                Click(dialog, "m_buttonAdd");
                Click(dialog, "m_buttonOk");

                Assert.False(grid.Columns["CompoundID"].Visible);
                DataGridViewColumn last = null;
                // Finds the visible column with the highest DisplayIndex. An added column goes to
                // the end, so it should be the one found.
                foreach (DataGridViewColumn column in grid.Columns)
                {
                    if (column.Visible && (null == last || column.DisplayIndex > last.DisplayIndex))
                    {
                        last = column;
                    }
                }
                Assert.Equal(shown, last.HeaderText);

                // The user's choice is saved with the grid; the defaults put it back.
                Click(dialog, "m_buttonDefault");
                Click(dialog, "m_buttonOk");
                Assert.True(grid.Columns["CompoundID"].Visible);
                // `last` is the column added above, hidden again by the defaults.
                Assert.False(last.Visible);
            }
        }

        [Fact]
        public void CommandLine_OpensTheLibraryItNames()
        {
            string path = m_temp.Combine("small.mslibrary.xml");
            File.Copy(TestData.Path("LibraryEdit", "small.mslibrary.xml"), path, true);
            CommandLine cmd = new CommandLine();
            // The parser fills CommandLine from the arguments; here a single library path.
            new CommandLineParser().Parse(new[] { path }, cmd);
            // Initialize is non-public and returns the main form, so it is called through
            // reflection.
            using (MainForm form = (MainForm)typeof(CommandLine).GetMethod("Initialize", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(cmd, null))
            {
                UIContext ui = (UIContext)typeof(MainForm).GetProperty("UIContext", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form, null);
                // The library opens through the message loop after the form is built, so the test
                // waits for it.
                WaitFor(() => ui.AppContext.IsOpen);
                Assert.True(ui.AppContext.IsOpen);
                Assert.Equal(3, ui.AppContext.LibraryAccess.CompoundCount);
                Assert.Equal(MSLibraryFormat.Xml, ui.AppContext.Format);
                Assert.False(ui.AppContext.IsReadOnly);
                form.Close();
            }
        }

        [Fact]
        public void SpectrumPlot_ShowsOnePanePerSpectrumOfTheSelection()
        {
            OpenSmall();
            using (SpectrumPlotControl plot = new SpectrumPlotControl())
            {
                plot.UIContext = m_ui;
                plot.CreateControl();
                m_ui.SelectCompounds(new[] { new CompoundKey(1), new CompoundKey(2) });
                // Two selected compounds with one spectrum each give two pane rows, each titled
                // "Name (CAS number)".
                Assert.Equal(2, plot.Panes.RowCount);
                Assert.Equal("Test Compound A (64-17-5)", plot.Panes[0, 0].Title.Text);
                // 11 rows per page is out of range for the plot, which throws.
                Assert.Throws<ArgumentOutOfRangeException>(() => plot.MaxNumRowsPerPage = 11);
            }
        }

        [Fact]
        public void IdleToolUpdate_WhileACloseHoldsTheLibrary_NeitherThrowsNorWaits()
        {
            UIContext ui;
            using (MainForm form = ShowMainForm(out ui))
            using (ManualResetEvent closing = new ManualResetEvent(false))
            using (ManualResetEvent release = new ManualResetEvent(false))
            {
                new OpenLibrary(ui.AppContext, OpenSmall(), MSLibraryFormat.Xml, false).Execute();
                // Taken before the other thread starts, so that thread disposes this library
                // object.
                LibraryAccessBase access = ui.AppContext.LibraryAccess;
                // A close on another thread holds the library while it disposes it.
                Thread closer = new Thread(() => { lock (ui.AppContext.LockObject) { access.Dispose(); closing.Set(); release.WaitOne(); } });
                closer.Start();
                // Waits until the lock is held and the library is disposed before simulating the
                // idle event.
                closing.WaitOne();
                try
                {
                    ((EventHandler)Delegate.CreateDelegate(typeof(EventHandler), form, "Application_Idle"))(null, EventArgs.Empty);
                }
                finally
                {
                    // Release, then Join, so the closer has left the lock before _CloseLibrary
                    // runs.
                    release.Set();
                    closer.Join();
                    // The rest of the close.
                    typeof(AppContext).GetMethod("_CloseLibrary", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(ui.AppContext, null);
                    form.Close();
                }
            }
        }

        [Fact]
        public void Toolbar_FindBoxHasTheDefaultWidth()
        {
            UIContext ui;
            using (MainForm form = ShowMainForm(out ui))
            {
                // Looks in each top-level ToolStrip for the item keyed "Find.Find"; First throws
                // if no strip has it.
                ToolStripItem find = form.Controls.OfType<ToolStrip>().Select(strip => strip.Items["Find.Find"]).First(item => null != item);
                Assert.Equal(100, find.Width);
                form.Close();
            }
        }

        [Fact]
        public void PropertiesGrid_PeaksTypedInTheEditor_AreStored_UndoTakesThemBack()
        {
            OpenSmall();
            string before = (string)Spectrum(1, "MzValues");
            // One entry for each command that ends; null means the command finished without an
            // exception.
            List<Exception> ended = new List<Exception>();
            Context.CommandEnd += delegate(object sender, CommandEventArgs e) { ended.Add(e.Exception); };
            using (Form form = new Form())
            using (PropertiesGridControl grid = new PropertiesGridControl())
            {
                // The properties grid's UIContext setter is non-public, so it is set through
                // reflection.
                typeof(PropertiesGridControl).GetProperty("UIContext", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(grid, m_ui, null);
                grid.Dock = DockStyle.Fill;
                form.Controls.Add(grid);
                form.Show();
                m_ui.SelectSpectra(new[] { new SpectrumKey(1, 1) });
                // Selecting the spectrum makes AbundanceValues the selected grid item, the row
                // whose button opens the peak editor.
                Assert.Equal("AbundanceValues", grid.SelectedGridItem.PropertyDescriptor.Name);
                // The grid's "..." button opens the peak list editor: Add Row, a peak, OK, and Yes to normalize.
                Button edit = (Button)FindControl(grid, c => c.Visible && c is Button);
                // Two modal windows are expected: the peak editor, then the normalize prompt.
                Assert.Equal(2, Answering(edit.PerformClick,
                    editor =>
                    {
                        Click(editor, "m_buttonAddRow");
                        DataGridView peaks = (DataGridView)editor.Controls.Find("m_dataGridView", true)[0];
                        // Adds a peak at m/z 100 with abundance 20000.
                        peaks.CurrentRow.Cells[0].Value = 100.0;
                        peaks.CurrentRow.Cells[1].Value = 20000.0;
                        Click(editor, "m_buttonOk");
                    },
                    normalize => normalize.DialogResult = DialogResult.Yes));
                // The editor runs one command, in the background (undo waits until it has ended); the grid
                // hands the shown value back to the property, which runs none.
                WaitFor(() => 1 < ended.Count);
                // Waits for a second command end that should not come, so the full two seconds
                // pass before checking that exactly one command ended, with no error.
                Assert.Equal(new Exception[] { null }, ended);
                double[] mz = SpectrumUtils.Base64ToDoubleArray((string)Spectrum(1, "MzValues"));
                // The new peak, m/z 100, comes last in the stored list, and 20000 is now the
                // largest abundance, so normalization brings it to 9999.
                Assert.Equal(100.0, mz[mz.Length - 1]);
                Assert.Equal(9999.0, Spectrum(1, "BasePeakAbundance"));
                // One undo brings back the earlier peaks, so the editor's change was a single
                // command.
                new UndoCommand(Context).Execute();
                Assert.Equal(before, Spectrum(1, "MzValues"));
            }
        }

        [Fact]
        public void PeakEditor_AHeaderClick_SortsThePeaksByThatColumn()
        {
            OpenSmall();
            SetSpectrumProperty peaks = new SetSpectrumProperty(Context);
            peaks.SetProperty(1, 1, "MzValues", SpectrumUtils.DoubleArrayToBase64(new[] { 10.0, 20.0, 30.0, 40.0 }));
            // Abundances in an order different from the m/z order, so sorting by abundance moves
            // the rows.
            peaks.SetProperty(1, 1, "AbundanceValues", SpectrumUtils.DoubleArrayToBase64(new[] { 3000.0, 4000.0, 2000.0, 1000.0 }));
            peaks.Execute();
            using (Form form = new Form())
            using (PropertiesGridControl grid = new PropertiesGridControl())
            {
                typeof(PropertiesGridControl).GetProperty("UIContext", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(grid, m_ui, null);
                form.Controls.Add(grid);
                form.Show();
                m_ui.SelectSpectra(new[] { new SpectrumKey(1, 1) });
                double[] shown = null;
                Answering(((Button)FindControl(grid, c => c.Visible && c is Button)).PerformClick,
                    editor =>
                    {
                        DataGridView rows = (DataGridView)editor.Controls.Find("m_dataGridView", true)[0];
                        // OnColumnHeaderMouseClick is protected. It is called through reflection
                        // with column 1 and row -1, a click on the abundance header.
                        typeof(DataGridView).GetMethod("OnColumnHeaderMouseClick", BindingFlags.NonPublic | BindingFlags.Instance)
                            .Invoke(rows, new object[] { new DataGridViewCellMouseEventArgs(1, -1, 0, 0, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0)) });
                        // Reads the m/z column after the sort. Ascending abundance (1000, 2000,
                        // 3000, 4000) gives m/z 40, 30, 10, 20.
                        shown = rows.Rows.Cast<DataGridViewRow>().Select(r => Convert.ToDouble(r.Cells[0].Value)).ToArray();
                        // Cancel leaves the stored peaks as they were.
                        Click(editor, "m_buttonCancel");
                    });
                Assert.Equal(new[] { 40.0, 30.0, 10.0, 20.0 }, shown);
            }
        }

        /// <summary>
        /// Checks each child before its descendants and keeps the first match; the parent itself is
        /// never tested, and null means nothing matched.
        /// </summary>
        private static Control FindControl(Control parent, Func<Control, bool> match)
        {
            Control found = null;
            foreach (Control child in parent.Controls)
            {
                found = found ?? (match(child) ? child : FindControl(child, match));
            }
            return found;
        }

        [Fact]
        public void Grid_DeleteWhileANameIsInEdit_LeavesTheNextCompoundAlone()
        {
            OpenSmall();
            using (Form form = new Form())
            using (CompoundGridView grid = NewGrid())
            {
                form.Controls.Add(grid);
                form.Show();
                m_ui.SelectCompounds(new[] { new CompoundKey(1) });
                // Opens an edit on row 0's name, compound 1, and types into it without committing
                // before the delete.
                grid.CurrentCell = grid.Rows[0].Cells["CompoundName"];
                grid.BeginEdit(false);
                grid.EditingControl.Text = "Edited";
                // Compound 1 is deleted while its name is still in edit, so row 0 then shows
                // compound 2.
                grid.Delete();
                WaitFor(() => 2 == grid.RowCount);
                // The user then leaves the cell.
                grid.EndEdit();
                // Waits for compound 2's name to change. When it stays unchanged, this uses up the
                // full two seconds, giving a late write time to show.
                WaitFor(() => "Test Compound B" != (string)Compound(2, "CompoundName"));
                Assert.Equal("Test Compound B", Compound(2, "CompoundName"));
                Assert.Equal(2, Access.CompoundCount);
            }
        }

        [Fact]
        public void Grid_CutDuringANameEdit_KeepsTheFocus_SoPasteBringsTheCompoundBack()
        {
            UIContext ui;
            using (MainForm form = ShowMainForm(out ui))
            {
                new OpenLibrary(ui.AppContext, OpenSmall(), MSLibraryFormat.Xml, false).Execute();
                CompoundGridView grid = (CompoundGridView)FindControl(form, c => c is CompoundGridView);
                ui.SelectCompounds(new[] { new CompoundKey(2) });
                // Row 1 is compound 2, the selected compound, whose name is put in edit.
                grid.CurrentCell = grid.Rows[1].Cells["CompoundName"];
                grid.BeginEdit(false);
                // Focus goes to the edit box inside the grid, not to the grid.
                grid.EditingControl.Focus();
                grid.Cut();
                WaitFor(() => 2 == grid.RowCount);
                // The Edit tools follow the pane that holds the focus.
                Assert.NotNull(typeof(MainForm).GetProperty("ActivePane", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form, null));
                grid.Paste();
                Assert.Equal(3, grid.RowCount);
                // Closing asks to save the changed library.
                Assert.Equal(1, Answering(form.Close, message => message.DialogResult = DialogResult.No));
            }
        }

        [Fact]
        public void SearchDialog_TextForANumericColumn_GetsTheDialogsMessage()
        {
            OpenSmall();
            using (SearchDialog dialog = new SearchDialog(m_ui))
            {
                dialog.Show();
                ComboBox column = (ComboBox)dialog.Controls.Find("m_comboBoxColumn1", true)[0];
                column.SelectedIndex = column.FindStringExact("Molecular Weight");
                ((ComboBox)dialog.Controls.Find("m_comboBoxOperator1", true)[0]).SelectedIndex = (int)SearchOperatorType.Equal;
                dialog.Controls.Find("m_textBoxValue1", true)[0].Text = "abc";
                // Text in a numeric column brings up one message box, answered OK; the search is
                // not applied, so all 3 compounds stay displayed.
                Assert.Equal(1, Answering(() => Click(dialog, "m_buttonSearch"), message => message.DialogResult = DialogResult.OK));
                Assert.Equal(3, Access.DisplayedCompoundCount);
            }
        }

        private sealed class RoundedComparer : IEqualityComparer<double>
        {
            /// <summary>
            /// Values within 0.01 of each other count as equal.
            /// </summary>
            public bool Equals(double x, double y) { return Math.Abs(x - y) < 0.01; }
            /// <summary>
            /// A constant hash, so any two values hash the same and Equals alone decides.
            /// </summary>
            public int GetHashCode(double obj) { return 0; }
        }
    }
}

