/*
 * Tests for ToolManager with a handler written against the Toolbar interfaces. The handler fills a
 * combo box and registers itself for the File menu's before-dropdown call. Each time the menu
 * opens, it swaps the recent-batch entries. In the test, UIState is the manager itself, which
 * Dropdown casts back to IToolbarsManager so it can register buttons. The test opens the menu
 * twice with different recent lists and checks the item texts. It then clicks a recent entry and
 * changes the combo selection, and checks that only those two actions reach Execute.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Resources;
using System.Text;
using System.Windows.Forms;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Toolbar;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Toolbar2;
using Xunit;
using IToolHandler = Agilent.MassSpectrometry.DataAnalysis.Quantitative.Toolbar.IToolHandler;

namespace Agilent.MassSpectrometry.DataAnalysis.Tests.Toolbar
{
    /// <summary>A handler of the main quant window's kind: it fills the File menu with recent batches as it opens.</summary>
    public class RecentBatchesToolHandler : IToolHandler, IToolBeforeDropdownHandler
    {
        /// <summary>
        /// Static fields, since the manager builds the handler from its type name in the XML.
        /// </summary>
        public static readonly List<string> Calls = new List<string>();
        public static string[] Recent = new string[0];

        public void SetState(IToolState toolState, object uiState)
        {
            // On every state update the handler registers itself for the popup's before-dropdown
            // call, passing true.
            IPopupMenuToolState popup = toolState as IPopupMenuToolState;
            if (popup != null)
                popup.BeforeToolDropdown(this, true);
            IComboBoxToolState combo = toolState as IComboBoxToolState;
            // The ItemCount check stops repeated state updates from adding the compounds again.
            if (combo != null && combo.ItemCount == 0)
            {
                combo.AddItem((short)1, "Caffeine");
                combo.AddItem((short)2, "Theophylline");
                combo.SelectedItem = (short)1;
            }
        }

        public void Execute(IToolState toolState, object uiState)
        {
            IComboBoxToolState combo = toolState as IComboBoxToolState;
            // Records "Id=value" for a combo, with "?" added when Executing is false, so
            // "Worktable.Compound=2" shows the selection ran as an execution.
            Calls.Add(toolState.Id + (combo != null ? "=" + combo.SelectedItem + (combo.Executing ? "" : "?") : ""));
        }

        // As the File menu of the main window: old entries out, then the recent batches before its last item.
        public void Dropdown(IToolState toolState, object uiState)
        {
            IPopupMenuToolState popup = (IPopupMenuToolState)toolState;
            // Holds only because the test sets UIState to the manager.
            IToolbarsManager manager = (IToolbarsManager)uiState;
            // Goes backward so RemoveAt does not shift the indexes still to visit.
            for (int i = popup.Count - 1; 0 <= i; i--)
            {
                if (popup[i].Id.StartsWith("File.Recent.", StringComparison.Ordinal))
                    popup.RemoveAt(i);
            }
            int index = popup.Count;
            for (int i = Recent.Length - 1; 0 <= i; i--)
            {
                string id = "File.Recent." + Recent[i];
                // A button left from an earlier opening is removed first, so reopening does not
                // register the id twice.
                if (manager.ContainsTool(id))
                    manager.RemoveTool(id);
                manager.RegisterButton(id, "File", Recent[i], id);
                popup.Insert(id, index - 1);
                if (0 == i)
                    popup.InsertSeparator(index - 1);
            }
        }
    }

    [Collection("StartUp windows")]
    public class ToolbarTests
    {
        /// <summary>
        /// Joins the dropdown's item texts with "|", writing each separator as "-", so one string
        /// can be compared.
        /// </summary>
        private static string Items(ToolStripMenuItem menu)
        {
            List<string> names = new List<string>();
            foreach (ToolStripItem item in menu.DropDownItems)
                names.Add(item is ToolStripSeparator ? "-" : item.Text);
            return String.Join("|", names.ToArray());
        }

        [Fact]
        public void ToolManager_RoutesToolbarHandlers_FillsMenusAsTheyOpen_AndRunsTheChosenComboItem()
        {
            RecentBatchesToolHandler.Calls.Clear();
            using (Form form = new Form())
            using (ToolManager manager = new ToolManager())
            {
                manager.UIState = manager;
                Dictionary<string, Control> controls = new Dictionary<string, Control>();
                controls.Add("MainForm", form);
                string xml = "<Tools><Handler Id='H' Type='Agilent.MassSpectrometry.DataAnalysis.Tests.Toolbar.RecentBatchesToolHandler, Tests' />" +
                    "<Tool Id='File' Handler='H' /><Tool Id='File.Open' Handler='H' /><Tool Id='File.Exit' Handler='H' />" +
                    "<Tool Id='Worktable.Compound' Handler='H' Kind='ComboBox' />" +
                    "<MenuStrip Control='MainForm'><Item Id='File'><Item Id='File.Open' /><Separator /><Item Id='File.Exit' /></Item></MenuStrip>" +
                    "<ToolStrip Control='MainForm'><Item Id='Worktable.Compound' /></ToolStrip></Tools>";
                using (MemoryStream stream = new MemoryStream(Encoding.UTF8.GetBytes(xml)))
                    manager.InitializeTools(new ResourceManager("none", typeof(ToolbarTests).Assembly), controls, stream);
                // SetState fills the combo and registers the dropdown handler, which must happen
                // before the File menu is opened.
                manager.UpdateToolState(form);

                ToolStripMenuItem file = (ToolStripMenuItem)form.MainMenuStrip.Items["File"];
                RecentBatchesToolHandler.Recent = new string[] { "a", "b" };
                // Opening the menu fires Dropdown; it is hidden again so the next opening fires it
                // once more.
                file.ShowDropDown();
                file.HideDropDown();
                Assert.Equal("File.Open|-|a|b|-|File.Exit", Items(file));

                // Opened again, the old entries go with the separator they brought.
                RecentBatchesToolHandler.Recent = new string[] { "c" };
                file.ShowDropDown();
                file.HideDropDown();
                Assert.Equal("File.Open|-|c|-|File.Exit", Items(file));
                // The button registered in Dropdown sends its click to the same handler, which
                // records "File.Recent.c".
                file.DropDownItems["File.Recent.c"].PerformClick();

                // The handler's own selection is no choice; the user's is carried out.
                ToolStripComboBox combo = (ToolStripComboBox)form.Controls.OfType<ToolStrip>().First(s => !(s is MenuStrip)).Items[0];
                // The text comes from the selection SetState made.
                Assert.Equal("Caffeine", combo.Text);
                combo.SelectedIndex = 1;
                // Only the click and the user's selection appear; the selection made by SetState
                // recorded nothing.
                Assert.Equal(new[] { "File.Recent.c", "Worktable.Compound=2" }, RecentBatchesToolHandler.Calls);
            }
        }
    }
}
