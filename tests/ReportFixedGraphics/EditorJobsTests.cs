/*
 * Drives the fixed graphics editor's main window through the Editor helper. Tests click menu
 * tools, run command objects against its Context, type and paste values into the compound grid,
 * and edit the default sample text boxes. Each test then checks the data set, the IsDirty flag,
 * the window's FilePath, the Undo and Redo menu states, or the saved file read back through Read.
 * Message boxes are answered through Editor.Answering, whose returned captions let Assert.Single
 * check that exactly one box was shown. The StartUp windows collection keeps these tests from
 * running in parallel with the others in it.
 */
using System;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.ReportFixedGraphics;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.ReportFixedGraphics.Commands;
using Xunit;

namespace Agilent.MassSpectrometry.DataAnalysis.Tests.ReportFixedGraphics
{
    /// <summary>The jobs of the fixed graphics editor, each as the window carries it out.</summary>
    [Collection("StartUp windows")]
    public class EditorJobsTests
    {
        private static ReportFixedGraphicsDataSet Read(string path)
        {
            // The editor keeps its file open for writing.
            using (FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                // A fresh data set is made on each call, so every read shows what is on disk at
                // that moment.
                ReportFixedGraphicsDataSet dataSet = new ReportFixedGraphicsDataSet();
                dataSet.ReadXml(stream);
                return dataSet;
            }
        }

        [Fact]
        public void Start_OpensTheFileGivenOnTheCommandLine()
        {
            // The test file is copied into the scratch folder and its path is put on the command
            // line, so the window opens it when first shown.
            using (Editor editor = new Editor("caffeine.fixedgraphics.xml"))
            {
                Assert.Equal(editor.Folder.Combine("caffeine.fixedgraphics.xml"), editor.Form.FilePath);
                // The caffeine file holds two compounds, including Caffeine with MaxY 100, and
                // default sample limits whose MinY shows as 1; a freshly opened file is not dirty.
                Assert.Equal(2, editor.Context.DataSet.Compound.Rows.Count);
                Assert.Equal(100.0, editor.Context.DataSet.Compound.FindByCompoundName("Caffeine").MaxY);
                Assert.Equal("1", editor.TextBox("m_textBoxMinY").Text);
                Assert.False(editor.Context.IsDirty);
            }
        }

        [Fact]
        public void FileNew_EmptiesTheDocument()
        {
            using (Editor editor = new Editor("caffeine.fixedgraphics.xml"))
            {
                editor.Click("File.New");

                // After New there is no file path and no compound, and the default sample MinY box
                // is blank.
                Assert.Null(editor.Form.FilePath);
                Assert.Equal(0, editor.Context.DataSet.Compound.Rows.Count);
                Assert.Equal("", editor.TextBox("m_textBoxMinY").Text);
            }
        }

        [Fact]
        public void Open_ReplacesTheOpenDocument()
        {
            using (Editor editor = new Editor())
            {
                // Both files are opened with false as the second argument; the read-only test
                // below passes true, and its save is refused.
                Assert.True(editor.Form.OpenFile(editor.Copy("caffeine.fixedgraphics.xml"), false));
                Assert.True(editor.Form.OpenFile(editor.Copy("paraxanthine.fixedgraphics.xml"), false));

                // The second file replaces the first rather than adding to it: one compound
                // remains, and no Sample rows are left from the caffeine file.
                Assert.Equal(1, editor.Context.DataSet.Compound.Rows.Count);
                Assert.NotNull(editor.Context.DataSet.Compound.FindByCompoundName("Paraxanthine"));
                Assert.Equal(0, editor.Context.DataSet.Sample.Rows.Count);
                Assert.False(editor.Context.IsDirty);
            }
        }

        [Fact]
        public void Save_WritesTheChangesToTheOpenFile()
        {
            using (Editor editor = new Editor())
            {
                string path = editor.Copy("caffeine.fixedgraphics.xml");
                editor.Form.OpenFile(path, false);
                new SetCompoundColumn(editor.Context, "Caffeine", "MaxY", 50.0).Execute();
                Assert.True(editor.Context.IsDirty);

                editor.Click("File.Save");

                Assert.False(editor.Context.IsDirty);
                Assert.Equal(50.0, Read(path).Compound.FindByCompoundName("Caffeine").MaxY);
            }
        }

        [Fact]
        public void SaveAfterReadOnlyOpen_IsRefusedWithAMessage()
        {
            using (Editor editor = new Editor())
            {
                string path = editor.Copy("caffeine.fixedgraphics.xml");
                byte[] before = File.ReadAllBytes(path);
                editor.Form.OpenFile(path, true);
                new SetCompoundColumn(editor.Context, "Caffeine", "MaxY", 50.0).Execute();

                // The save after a read-only open shows exactly one message box; the document
                // stays dirty and the file's bytes are unchanged.
                Assert.Single(editor.Answering(DialogResult.OK, () => editor.Click("File.Save")));

                Assert.True(editor.Context.IsDirty);
                Assert.Equal(before, File.ReadAllBytes(path));
            }
        }

        [Fact]
        public void SaveAs_WritesANewFileThatBecomesTheDocument()
        {
            using (Editor editor = new Editor())
            {
                // A new compound is built in three steps: it is started with one column, given
                // further columns, then committed into the Compound table.
                new StartNewCompound(editor.Context, "CompoundName", "Caffeine").Execute();
                new SetNewCompoundColumn(editor.Context, "MaxY", 80.0).Execute();
                new CommitNewCompound(editor.Context).Execute();
                string path = editor.Folder.Combine("new.fixedgraphics.xml");

                // What File Save As runs with the name chosen in its dialog.
                new SaveFileAs(editor.Context, path).Execute();

                Assert.Equal(path, editor.Form.FilePath);
                Assert.False(editor.Context.IsDirty);

                // Save As onto the open file saves it.
                new SetCompoundColumn(editor.Context, "Caffeine", "MinY", 10.0).Execute();
                new SaveFileAs(editor.Context, path).Execute();
                Assert.False(editor.Context.IsDirty);
                // New empties the window before the file is read back, so both values must come
                // from disk: MaxY 80 from the first save and MinY 10 from the second.
                editor.Click("File.New");

                ReportFixedGraphicsDataSet.CompoundRow caffeine = Read(path).Compound.FindByCompoundName("Caffeine");
                Assert.Equal(80.0, caffeine.MaxY);
                Assert.Equal(10.0, caffeine.MinY);
            }
        }

        [Fact]
        public void Exit_AsksWhetherToSaveUnsavedChanges()
        {
            using (Editor editor = new Editor())
            {
                editor.Form.OpenFile(editor.Copy("caffeine.fixedgraphics.xml"), false);
                new SetCompoundColumn(editor.Context, "Caffeine", "MaxY", 50.0).Execute();

                // Cancel at the save prompt keeps the window open. No closes it without saving,
                // and either a disposed or a hidden window counts as closed.
                Assert.Single(editor.Answering(DialogResult.Cancel, () => editor.Click("File.Exit")));
                Assert.False(editor.Form.IsDisposed);
                Assert.True(editor.Form.Visible);

                Assert.Single(editor.Answering(DialogResult.No, () => editor.Click("File.Exit")));
                Assert.True(editor.Form.IsDisposed || !editor.Form.Visible);
            }
        }

        [Fact]
        public void AddCompound_NeedsANonEmptyUniqueName()
        {
            using (Editor editor = new Editor())
            {
                Context context = editor.Context;
                new StartNewCompound(context, "CompoundName", "Caffeine").Execute();
                new CommitNewCompound(context).Execute();
                Assert.NotNull(context.DataSet.Compound.FindByCompoundName("Caffeine"));

                // A new compound with limits but no name is not added.
                new StartNewCompound(context, "MinY", 1.0).Execute();
                // Committing an unnamed new compound throws, and naming it after an existing
                // compound throws too, so the table still has one row.
                AppException empty = Assert.Throws<AppException>(() => new CommitNewCompound(context).Execute());
                Assert.Equal("Enter a compound name", empty.Message);
                Assert.Throws<AppException>(() => new SetNewCompoundColumn(context, "CompoundName", "Caffeine").Execute());
                Assert.Equal(1, context.DataSet.Compound.Rows.Count);

                // Esc drops the unnamed new compound, and Undo brings it back.
                new CancelNewCompound(context).Execute();
                Assert.Null(context.NewCompound);
                // Cancelling the new compound can itself be undone: Undo brings it back with its
                // MinY of 1.
                editor.Click("Edit.Undo");
                Assert.Equal(1.0, context.NewCompound.MinY);

                new SetNewCompoundColumn(context, "CompoundName", "Theobromine").Execute();
                // With a unique name, the same new compound commits.
                new CommitNewCompound(context).Execute();
                Assert.Equal(2, context.DataSet.Compound.Rows.Count);
            }
        }

        [Fact]
        public void EditCompound_IsUndoneAndRedoneFromTheEditMenu()
        {
            using (Editor editor = new Editor("caffeine.fixedgraphics.xml"))
            {
                Context context = editor.Context;
                // A freshly opened file has nothing to undo.
                Assert.False(editor.IsEnabled("Edit.Undo"));

                // Renaming in the name cell.
                new SetCompoundColumn(context, "Caffeine", "CompoundName", "Caffeine-d9").Execute();
                Assert.True(editor.IsEnabled("Edit.Undo"));

                // Undo restores the old name and enables Redo; Redo renames the compound again.
                editor.Click("Edit.Undo");
                Assert.NotNull(context.DataSet.Compound.FindByCompoundName("Caffeine"));
                Assert.Null(context.DataSet.Compound.FindByCompoundName("Caffeine-d9"));
                Assert.True(editor.IsEnabled("Edit.Redo"));

                editor.Click("Edit.Redo");
                Assert.NotNull(context.DataSet.Compound.FindByCompoundName("Caffeine-d9"));
            }
        }

        [Fact]
        public void DeleteCompound_RemovesTheSelectedRowsOnly()
        {
            using (Editor editor = new Editor("caffeine.fixedgraphics.xml"))
            {
                Context context = editor.Context;
                CompoundGridView grid = editor.Grid;
                grid.ClearSelection();
                // Only the first row is selected, so one of the two compounds is removed, and Undo
                // brings it back.
                grid.Rows[0].Selected = true;

                grid.Delete(false);
                // DataTable.Select() with no filter returns current rows only, so a deleted row is
                // not counted even though it stays in Rows until changes are accepted.
                Assert.Equal(1, context.DataSet.Compound.Select().Length);
                editor.Click("Edit.Undo");
                Assert.Equal(2, context.DataSet.Compound.Select().Length);

                // With a new compound begun, the grid's empty last row is no compound.
                new StartNewCompound(context, "MinY", 1.0).Execute();
                Application.DoEvents();
                grid.ClearSelection();
                // While a new compound is begun, selecting the grid's last row and deleting it
                // leaves both compounds and the new compound in place.
                grid.Rows[grid.RowCount - 1].Selected = true;
                grid.Delete(false);
                Assert.Equal(2, context.DataSet.Compound.Select().Length);
                Assert.NotNull(context.NewCompound);
            }
        }

        [Fact]
        public void DeleteCompound_IsAChangeToSave()
        {
            using (Editor editor = new Editor("caffeine.fixedgraphics.xml"))
            {
                CompoundGridView grid = editor.Grid;
                grid.ClearSelection();
                grid.Rows[0].Selected = true;
                grid.Delete(false);
                // A deletion marks the document dirty, and after the save the file no longer holds
                // Caffeine.
                Assert.True(editor.Context.IsDirty);

                editor.Click("File.Save");

                Assert.Null(Read(editor.Form.FilePath).Compound.FindByCompoundName("Caffeine"));
            }
        }

        [Fact]
        public void TypedCompound_IsAddedWhenItsRowIsLeftAndDroppedWithEsc()
        {
            using (Editor editor = new Editor())
            {
                Context context = editor.Context;
                CompoundGridView grid = editor.Grid;
                // The window is activated and the grid focused so that the keys sent by Type reach
                // it; typing starts in the name cell of the first row.
                editor.Form.Activate();
                grid.Focus();
                grid.CurrentCell = grid.Rows[0].Cells[0];

                // Tab moves to the next column, so the name, MinY and MaxY cells are filled in
                // turn, and Enter leaves the row and adds the compound.
                editor.Type("Alachlor", Keys.Tab);
                editor.Type("1.5", Keys.Tab);
                editor.Type("40", Keys.Enter);
                Assert.Equal(1.5, context.DataSet.Compound.FindByCompoundName("Alachlor").MinY);
                Assert.Equal(40.0, context.DataSet.Compound.FindByCompoundName("Alachlor").MaxY);

                // The first Esc drops the value being typed, the second the new compound.
                grid.CurrentCell = grid.Rows[grid.RowCount - 1].Cells[0];
                editor.Type("Atrazine", Keys.Tab);
                // Atrazine is named and 2 is typed into its MinY cell. After both Escapes no new
                // compound is left, and Atrazine is not in the table.
                editor.Type("2", Keys.Escape, Keys.Escape);
                Assert.Null(context.NewCompound);
                Assert.Null(context.DataSet.Compound.FindByCompoundName("Atrazine"));

                // File commands add the compound being typed first (here New, then kept).
                grid.CurrentCell = grid.Rows[grid.RowCount - 1].Cells[0];
                editor.Type("Simazine", Keys.Tab);
                editor.Type("3");
                // Simazine is still being typed when New is clicked. New adds it to the table
                // first and then asks whether to save, and Cancel keeps the document with
                // Simazine's MinY of 3.
                Assert.Single(editor.Answering(DialogResult.Cancel, () => editor.Click("File.New")));
                Assert.Equal(3.0, context.DataSet.Compound.FindByCompoundName("Simazine").MinY);
            }
        }

        [Fact]
        public void NewAndOpenedDocuments_StartWithAnEmptyUndoHistory()
        {
            using (Editor editor = new Editor("caffeine.fixedgraphics.xml"))
            {
                new SetCompoundColumn(editor.Context, "Caffeine", "MaxY", 50.0).Execute();
                // An edit followed by opening another file leaves Undo disabled; the Editor
                // answers any save prompt here with OK.
                Assert.True(editor.Form.OpenFile(editor.Copy("paraxanthine.fixedgraphics.xml"), false));
                Assert.False(editor.IsEnabled("Edit.Undo"));

                new SetCompoundColumn(editor.Context, "Paraxanthine", "MaxY", 50.0).Execute();
                // New, with the changes discarded by No, also leaves Undo disabled.
                editor.Answering(DialogResult.No, () => editor.Click("File.New"));
                Assert.False(editor.IsEnabled("Edit.Undo"));
            }
        }

        [Fact]
        public void EmptyCompoundName_IsRefused()
        {
            using (Editor editor = new Editor("caffeine.fixedgraphics.xml"))
            {
                Context context = editor.Context;
                new StartNewCompound(context, "MinY", 1.0).Execute();
                AppException empty = Assert.Throws<AppException>(() => new SetNewCompoundColumn(context, "CompoundName", "").Execute());
                Assert.Equal("Compound name cannot be empty", empty.Message);

                // Delete on the name cell of a compound.
                CompoundGridView grid = editor.Grid;
                grid.ClearSelection();
                grid.Rows[0].Cells[0].Selected = true;
                // Delete on Caffeine's selected name cell shows one message box and leaves the
                // compound in the table.
                Assert.Single(editor.Answering(DialogResult.OK, () => grid.Delete(false)));
                Assert.NotNull(context.DataSet.Compound.FindByCompoundName("Caffeine"));
            }
        }

        [Fact]
        public void Paste_AddsCompoundsFromTabSeparatedText()
        {
            using (Editor editor = new Editor("caffeine.fixedgraphics.xml"))
            {
                Context context = editor.Context;
                CompoundGridView grid = editor.Grid;
                // Two lines of tab-separated cells in the grid's column order: name, MinY, MaxY
                // and MinX. Theophylline's empty second cell leaves MinY null, 4 goes to MaxY and
                // 0.5 to MinX.
                string text = "Paraxanthine\t1\t2\r\nTheophylline\t\t4\t0.5";
                // The X clipboard under Mono takes a moment to hold what was set.
                for (int i = 0; i < 50 && Clipboard.GetText() != text; i++)
                {
                    // Sets and reads back the clipboard up to 50 times, until it holds the text.
                    Clipboard.SetText(text);
                    Application.DoEvents();
                }

                // Pasting starts on the grid's last row, so both lines become new compounds: two
                // plus two gives four.
                grid.CurrentCell = grid.Rows[grid.RowCount - 1].Cells[0];

                grid.Paste();

                Assert.Equal(4, context.DataSet.Compound.Rows.Count);
                ReportFixedGraphicsDataSet.CompoundRow theophylline = context.DataSet.Compound.FindByCompoundName("Theophylline");
                Assert.True(theophylline.IsMinYNull());
                Assert.Equal(4.0, theophylline.MaxY);
                Assert.Equal(0.5, theophylline.MinX);

                // One Undo removes both pasted compounds and leaves no new compound behind; one
                // Redo adds both back.
                editor.Click("Edit.Undo");
                Assert.Equal(2, context.DataSet.Compound.Rows.Count);
                Assert.Null(context.NewCompound);

                editor.Click("Edit.Redo");
                Assert.Equal(4.0, context.DataSet.Compound.FindByCompoundName("Theophylline").MaxY);
                Assert.Equal(4, context.DataSet.Compound.Rows.Count);
            }
        }

        [Fact]
        public void DefaultSampleLimits_AreSetFromTheTextBoxesAndUndone()
        {
            using (Editor editor = new Editor())
            {
                Context context = editor.Context;
                TextBox minY = editor.TextBox("m_textBoxMinY");
                editor.Form.Activate();
                minY.Focus();
                // Typing into the MinY box and moving focus to the MaxY box commits the value to
                // the Sample row with an empty name, which holds the default sample limits.
                minY.Text = "0.5";
                editor.TextBox("m_textBoxMaxY").Focus();
                Application.DoEvents();

                Assert.Equal(0.5, context.DataSet.Sample.FindBySampleName("").MinY);

                editor.Click("Edit.Undo");
                // Undo removes that Sample row entirely, since none existed before, and blanks the
                // box.
                Assert.Null(context.DataSet.Sample.FindBySampleName(""));
                Assert.Equal("", minY.Text);
            }
        }

        [Fact]
        public void DefaultSampleLimits_AreShownAsTheyAreRead()
        {
            // Both thread cultures are saved here and restored in finally, because they would
            // otherwise stay on the test thread after this test.
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            CultureInfo uiCulture = Thread.CurrentThread.CurrentUICulture;
            try
            {
                // German number format, English user interface.
                Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
                Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-US");
                using (Editor editor = new Editor())
                {
                    TextBox minY = editor.TextBox("m_textBoxMinY");
                    TextBox maxY = editor.TextBox("m_textBoxMaxY");
                    editor.Form.Activate();
                    minY.Focus();
                    // Under de-DE the comma is the decimal separator, so 1,5 is read as 1.5.
                    minY.Text = "1,5";
                    maxY.Focus();
                    // Passing through the box again keeps the value it shows.
                    minY.Focus();
                    maxY.Focus();
                    Application.DoEvents();
                    Assert.Equal(1.5, editor.Context.DataSet.Sample.FindBySampleName("").MinY);
                }
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
                Thread.CurrentThread.CurrentUICulture = uiCulture;
            }
        }

        [Fact]
        public void HelpContents_IsOffered()
        {
            using (Editor editor = new Editor())
            {
                Assert.True(editor.IsEnabled("Help.Contents"));
                // Help Contents is enabled, and clicking it must complete without an exception.
                editor.Click("Help.Contents");
            }
        }
    }
}
