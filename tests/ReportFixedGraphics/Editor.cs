using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.CommandLineParse;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.ReportFixedGraphics;

namespace Agilent.MassSpectrometry.DataAnalysis.Tests.ReportFixedGraphics
{
    /// <summary>
    /// The editor's main window, shown, with a scratch folder holding copies of the test files;
    /// menu tools are clicked as a user does, and message boxes are answered.
    /// </summary>
    internal sealed class Editor : IDisposable
    {
        public readonly TempFolder Folder = new TempFolder();
        public readonly MainForm Form = new MainForm();
        private readonly Timer m_timer = new Timer();
        private readonly List<string> m_shown = new List<string>();
        private readonly List<Form> m_answered = new List<Form>();
        private DialogResult m_answer = DialogResult.OK;

        /// <summary>
        /// Starts as the program does, with a copy of the test file <paramref name="startFile"/>
        /// on its command line when one is given.
        /// </summary>
        public Editor(string startFile = null)
        {
            CommandLine settings = new CommandLine();
            new CommandLineParser().Parse(startFile == null ? new string[0] : new[] { Copy(startFile) }, settings);
            if (!String.IsNullOrEmpty(settings.File))
                Form.Shown += settings.Form_Shown;
            m_timer.Interval = 50;
            m_timer.Tick += AnswerMessageBoxes;
            m_timer.Start();
            Form.Show();
            Application.DoEvents();
        }

        public Context Context
        {
            get { return Form.Context; }
        }

        public CompoundGridView Grid
        {
            get { return Find<CompoundGridView>(Form); }
        }

        /// <summary>Copies a test file into the scratch folder and returns its path.</summary>
        public string Copy(string name)
        {
            string path = Folder.Combine(name);
            File.Copy(TestData.Path("ReportFixedGraphics", name), path);
            return path;
        }

        /// <summary>Opens the menu of a tool, as a user does, and clicks the tool.</summary>
        public void Click(string toolId)
        {
            ToolStripItem item = OpenMenu(toolId);
            item.PerformClick();
            Application.DoEvents();
        }

        /// <summary>Whether the tool is enabled when its menu is opened.</summary>
        public bool IsEnabled(string toolId)
        {
            ToolStripItem item = OpenMenu(toolId);
            ((ToolStripMenuItem)item.OwnerItem).HideDropDown();
            return item.Enabled;
        }

        private ToolStripItem OpenMenu(string toolId)
        {
            Application.DoEvents();
            ToolStripItem item = MenuItem(Form.MainMenuStrip.Items, toolId);
            ((ToolStripMenuItem)item.OwnerItem).ShowDropDown();
            return item;
        }

        private static ToolStripItem MenuItem(ToolStripItemCollection items, string toolId)
        {
            foreach (ToolStripItem item in items)
            {
                if (item.Name == toolId)
                    return item;
                ToolStripMenuItem menu = item as ToolStripMenuItem;
                ToolStripItem found = menu == null ? null : MenuItem(menu.DropDownItems, toolId);
                if (found != null)
                    return found;
            }
            return null;
        }

        /// <summary>
        /// Runs <paramref name="action"/>, answering each message box it shows with
        /// <paramref name="answer"/>; returns the captions of the boxes shown. Boxes shown
        /// elsewhere are answered OK, so that no test waits for a user.
        /// </summary>
        public List<string> Answering(DialogResult answer, Action action)
        {
            int first = m_shown.Count;
            m_answer = answer;
            try
            {
                action();
            }
            finally
            {
                m_answer = DialogResult.OK;
            }
            return m_shown.GetRange(first, m_shown.Count - first);
        }

        private void AnswerMessageBoxes(object sender, EventArgs e)
        {
            foreach (Form form in new List<Form>(GetOpenForms()))
            {
                if (form.Modal && !(form is MainForm) && !form.IsDisposed && !form.InvokeRequired && !m_answered.Contains(form))
                {
                    m_answered.Add(form);
                    m_shown.Add(form.Text);
                    form.DialogResult = m_answer;
                }
            }
        }

        private static IEnumerable<Form> GetOpenForms()
        {
            foreach (Form form in Application.OpenForms)
                yield return form;
        }

        /// <summary>
        /// Types <paramref name="text"/> into the grid's current cell, then presses
        /// <paramref name="keys"/> in the grid, as a user does (the X server of the tests gives no
        /// window the keyboard).
        /// </summary>
        public void Type(string text, params Keys[] keys)
        {
            Grid.BeginEdit(true);
            Grid.EditingControl.Text = text;
            foreach (Keys key in keys)
            {
                // WM_KEYDOWN, to the cell's editing box while there is one.
                Control focused = Grid.IsCurrentCellInEditMode ? Grid.EditingControl : Grid;
                Message keyDown = Message.Create(focused.Handle, 0x100, (IntPtr)key, IntPtr.Zero);
                focused.PreProcessMessage(ref keyDown);
            }
            Application.DoEvents();
        }

        public TextBox TextBox(string name)
        {
            return (TextBox)Form.Controls.Find(name, true)[0];
        }

        internal static T Find<T>(Control parent) where T : Control
        {
            foreach (Control child in parent.Controls)
            {
                T found = child as T ?? Find<T>(child);
                if (found != null)
                    return found;
            }
            return null;
        }

        public void Dispose()
        {
            if (!Form.IsDisposed)
            {
                // Leave without the save prompt.
                if (Context.NewCompound != null)
                    Context.CancelNewCompound();
                Context.DataSet.AcceptChanges();
                Answering(DialogResult.No, Form.Close);
                Form.Dispose();
            }
            m_timer.Dispose();
            Folder.Dispose();
        }
    }
}
