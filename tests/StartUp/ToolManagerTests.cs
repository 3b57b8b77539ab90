/*
 * Tests for ToolManager that build a tool definition as XML in memory, pass it with a form to
 * InitializeTools, and then check the menu and toolbar items that appear on the form. They also
 * check how clicks and state updates reach the handler the XML names. RecordingToolHandler holds
 * static fields, and the test resets them before it initializes. The collection attribute makes
 * the window tests run one at a time. A second test feeds definitions whose names resolve to
 * nothing and expects an XmlException.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Resources;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Toolbar2;
using Xunit;

namespace Agilent.MassSpectrometry.DataAnalysis.Tests.StartUp
{
    /// <summary>The tests that show windows run alone: Windows Forms under Mono is not shared well between threads.</summary>
    [CollectionDefinition("StartUp windows", DisableParallelization = true)]
    public sealed class StartUpWindowsCollection
    {
    }

    /// <summary>A handler that records what the tool manager asks of it.</summary>
    public class RecordingToolHandler : IToolHandler
    {
        /// <summary>
        /// The XML names the handler only by type, so the test never holds the instance; these
        /// static fields are how it reads and steers the handler.
        /// </summary>
        public static readonly List<string> Calls = new List<string>();
        public static bool SaveEnabled = true;

        void IToolHandler.SetState(ITool tool, object uiState)
        {
            // Only File.Save is switched, so the File tool keeps its own state when SaveEnabled
            // changes.
            if (tool.Id == "File.Save")
                tool.Enabled = SaveEnabled;
        }

        void IToolHandler.Execute(ITool tool, object uiState)
        {
            // String concatenation formats uiState, so a UIState of "state" records
            // "File.Save@state".
            Calls.Add(tool.Id + "@" + uiState);
        }
    }

    [Collection("StartUp windows")]
    public class ToolManagerTests
    {
        /// <summary>
        /// Every definition in these tests starts with this handler, whose type is
        /// assembly-qualified with the Tests assembly.
        /// </summary>
        private const string Handler = "<Handler Id='H' Type='Agilent.MassSpectrometry.DataAnalysis.Tests.StartUp.RecordingToolHandler, Tests' />";

        private static MemoryStream Xml(string body)
        {
            // Wraps the body in the <Tools> root element.
            return new MemoryStream(Encoding.UTF8.GetBytes("<Tools>" + body + "</Tools>"));
        }

        private static ResourceManager Resources()
        {
            // Passed where InitializeTools wants a resource manager; no assertion reads text
            // through it.
            return new ResourceManager("none", typeof(ToolManagerTests).Assembly);
        }

        [Fact]
        public void InitializeTools_BuildsMenuAndToolbarAndRoutesEachToolToItsHandler()
        {
            // The statics outlive each test, so they are reset before the manager can call into
            // the handler.
            RecordingToolHandler.Calls.Clear();
            RecordingToolHandler.SaveEnabled = true;
            using (Form form = new Form())
            using (ToolManager manager = new ToolManager())
            {
                Dictionary<string, Control> controls = new Dictionary<string, Control>();
                controls.Add("MainForm", form);
                // This value reaches Execute and appears after the "@" in the recorded call.
                manager.UIState = "state";
                using (MemoryStream xml = Xml(Handler +
                    "<Tool Id='File' Handler='H' /><Tool Id='File.Save' Handler='H' Shortcut='Ctrl+S' />" +
                    "<MenuStrip Control='MainForm'><Item Id='File'><Item Id='File.Save' /></Item></MenuStrip>" +
                    "<ToolStrip Control='MainForm'><Item Id='File.Save' /></ToolStrip>"))
                {
                    // The stream is disposed right after this call, so the manager must read the
                    // whole definition inside InitializeTools.
                    manager.InitializeTools(Resources(), controls, xml);
                }

                Assert.NotNull(form.MainMenuStrip);
                ToolStripMenuItem file = (ToolStripMenuItem)form.MainMenuStrip.Items["File"];
                ToolStripMenuItem save = (ToolStripMenuItem)file.DropDownItems["File.Save"];
                // Shortcut='Ctrl+S' in the XML must map to Control|S and find the same menu item.
                Assert.Same(save, manager.FindItemByShortcut(Keys.Control | Keys.S));
                object[] tools = manager.GetTools("File.Save");
                // File.Save appears once in the menu and once in the toolbar, giving two tools.
                Assert.Equal(2, ((ITool[])tools).Length);

                save.PerformClick();
                Assert.Equal(new[] { "File.Save@state" }, RecordingToolHandler.Calls);

                RecordingToolHandler.SaveEnabled = false;
                // UpdateToolState calls SetState, which now disables File.Save in both places.
                manager.UpdateToolState("state");
                Assert.All((ITool[])tools, tool => Assert.False(tool.Enabled));
            }
        }

        [Fact]
        public void InitializeTools_RefusesADefinitionThatNamesWhatIsNotThere()
        {
            Dictionary<string, Control> controls = new Dictionary<string, Control>();
            using (Form form = new Form())
            {
                controls.Add("MainForm", form);
                // Three definitions each name something undefined: a handler, a menu item with no
                // Tool, and a control not in the dictionary.
                Assert.Throws<XmlException>(() => new ToolManager().InitializeTools(Resources(), controls, Xml(Handler + "<Tool Id='A' Handler='Other' />")));
                Assert.Throws<XmlException>(() => new ToolManager().InitializeTools(Resources(), controls, Xml(Handler + "<MenuStrip Control='MainForm'><Item Id='A' /></MenuStrip>")));
                Assert.Throws<XmlException>(() => new ToolManager().InitializeTools(Resources(), controls, Xml(Handler + "<ToolStrip Control='Pane' />")));
            }
        }
    }
}
