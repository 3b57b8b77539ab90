using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.QuantAnalysis;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIScriptIFImpls;
using Agilent.MassSpectrometry.DataAnalysis.Tests.DataAccess;
using Xunit;

namespace Agilent.MassSpectrometry.DataAnalysis.Tests.QuantAnalysis
{
    /// <summary>A main window and a temporary folder for each test; the batch is closed and both go at its end.</summary>
    public abstract class MainFormTest : IDisposable
    {
        protected readonly TempFolder m_temp = new TempFolder();
        protected MainForm m_form = new MainForm(InstrumentType.NotSpecified);

        protected UIState State { get { return m_form.UIState; } }

        /// <summary>An MRM sample folder (<see cref="SampleWriter.Mrm"/>) with the worklist entry (Sequence.xml) that Add Samples reads.</summary>
        protected static string WriteSample(string folder, string name, string type, string level)
        {
            string sample = SampleWriter.Mrm().Write(folder, name + ".d");
            File.WriteAllText(Path.Combine(sample, "AcqData", "Sequence.xml"), "<Sequence><Sample><SampleName>" + name + "</SampleName><SampleType>" + type + "</SampleType>"
                + (null == level ? String.Empty : "<LevelName>" + level + "</LevelName>") + "<InstrumentType>QQQ</InstrumentType><Dilution>1</Dilution><Completed>true</Completed></Sample></Sequence>");
            return sample;
        }

        /// <summary>The tool item of the id in the tool strips (and their menus) of the controls given, then of the window.</summary>
        protected ToolStripItem FindTool(string id, params Control[] hosts)
        {
            Func<ToolStripItem, IEnumerable<ToolStripItem>> all = null;
            all = i => new[] { i }.Concat(i is ToolStripMenuItem ? ((ToolStripMenuItem)i).DropDownItems.Cast<ToolStripItem>().SelectMany(all) : new ToolStripItem[0]);
            return hosts.Concat(new Control[] { m_form }).SelectMany(c => c.Controls.OfType<ToolStrip>())
                .SelectMany(strip => strip.Items.Cast<ToolStripItem>().SelectMany(all)).FirstOrDefault(i => i.Name == id);
        }

        /// <summary>Clicks a tool as the user does: it gets its state, then runs when enabled.</summary>
        protected void ClickTool(string id, params Control[] hosts)
        {
            ToolStripItem item = FindTool(id, hosts);
            m_form.ToolManager.SetToolState(item);
            Assert.True(item.Enabled, id);
            item.PerformClick();
            Application.DoEvents();
        }

        /// <summary>Runs open, which shows a modal dialog, and hands the dialog (the first visible form it matches) to act.</summary>
        protected void WithDialog(Func<Form, bool> match, Action<Form> act, Action open)
        {
            bool shown = false;
            using (Timer timer = new Timer { Interval = 100 })
            {
                timer.Tick += delegate
                {
                    Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != m_form && f.Visible && match(f));
                    if (dialog == null)
                        return;
                    timer.Stop();
                    shown = true;
                    act(dialog);
                };
                timer.Start();
                open();
                for (int i = 0; i < 100 && !shown; i++)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(20);
                }
            }
            Application.DoEvents();
            Assert.True(shown);
        }

        /// <summary>Runs action; each window that opens meanwhile is given to answer.</summary>
        protected static void Answering(Action action, Action<Form> answer)
        {
            using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 200 })
            {
                var seen = Application.OpenForms.Cast<Form>().ToList();
                timer.Tick += delegate
                {
                    foreach (Form form in Application.OpenForms.Cast<Form>().Except(seen).ToList())
                    {
                        seen.Add(form);
                        answer(form);
                    }
                };
                timer.Start();
                action();
            }
        }

        protected static System.Collections.Generic.IEnumerable<Control> Descendants(Control control)
        {
            return control.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Descendants(c)));
        }

        /// <summary>The text of a message box (Mono's keeps it in a field of its own); null for another window.</summary>
        protected static string MessageText(Form form)
        {
            System.Reflection.FieldInfo text = form.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
            return null == text ? null : (string)text.GetValue(form);
        }

        public virtual void Dispose()
        {
            m_form.UIState.CloseBatch();
            m_form.Close();
            m_form.Dispose();
            m_temp.Dispose();
        }
    }
}
