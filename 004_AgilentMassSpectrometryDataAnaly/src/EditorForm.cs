/*
 * A Windows Forms editor window that shows a command tree in the left panel of a split container
 * and, in the right panel, the view the tree returns for the current selection. On load it
 * initializes a shared Context and closes if that returns false or throws a security, access,
 * audit trail or license error. It then loads the system file, falling back to defaults with a
 * warning on security or XML errors. Menu items carry string command ids in their Tag, and clicks
 * are routed through ExecuteTool to the context or to help. Closing with unsaved changes prompts
 * to save, and a failed save keeps the window open.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using System.Xml;

using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Dialogs;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.ComplianceConfiguration
{
    public class EditorForm : Form
    {
        /// <summary>
        /// Category string passed with the error traces written by this form.
        /// </summary>
        private const String CatError = "[ERROR] CommandRoleMapEditorForm";

        /// <summary>
        /// Shared with the command tree. It is created in the constructor and disposed and set to
        /// null in Dispose.
        /// </summary>
        private Context m_context;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.SplitContainer m_splitContainer;
        private CommandTreeControl m_commandTree;

        public EditorForm()
        {
            this.InitializeComponent();
            this.Icon = Properties.Resources.AppIcon;

            this.m_context = new Context();
            // The tree and the form must use the same Context instance, so the tree's views and
            // the form's save/load commands act on one configuration.
            this.m_commandTree.Context = this.m_context;
            // Whenever the context raises ConfigurationLoaded, the right panel is rebuilt from the
            // tree's current view.
            this.m_context.ConfigurationLoaded += new EventHandler(this.OnConfigurationLoaded);
        }


        #region Overrides

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Shows the window before Initialize, which receives the form, and before any error
            // message that uses the form as owner.
            this.Show();
            try
            {
                // A false result closes the form and skips loading the system file.
                if (!this.m_context.Initialize(this))
                {
                    Close();
                    return;
                }
            }
            catch (System.Security.SecurityException ex)
            {
                Trace.WriteLineIf(EditorTraces.TraceError, ex, CatError);

                Utilities.ShowExceptionMessage(this, ex);
                Close();
                
                return;
            }
            catch (System.UnauthorizedAccessException ex)
            {
                Trace.WriteLineIf(EditorTraces.TraceError, ex, CatError);

                Utilities.ShowExceptionMessage(this, ex);
                Close();

                return;
            }
            catch (AuditTrailException ex)
            {
                Trace.WriteLineIf(EditorTraces.TraceError, ex, CatError);

                Utilities.ShowExceptionMessage(this, ex);
                Close();
                
                return;
            }
            catch (LicenseException ex)
            {
                Trace.WriteLineIf(EditorTraces.TraceError, ex, CatError);

                Utilities.ShowExceptionMessage(this, ex);
                Close();
                
                return;
            }

            // Runs only after initialization succeeded. Failures here warn and reset to defaults
            // instead of closing the form.
            try
            {
                this.m_context.LoadSystemFile();
            }
            catch (System.Security.SecurityException ex) // default from system folder
            {
                Trace.WriteLineIf(EditorTraces.TraceError, ex, CatError);

                StringBuilder strb = new StringBuilder();
                strb.AppendLine(ex.Message);
                strb.AppendLine();
                strb.Append(Properties.Resources.Msg_LoadDefaultMapFile);
                Utilities.ShowMessage(this, strb.ToString(), null, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                // After the warning the user keeps editing a default configuration rather than
                // losing the window.
                this.m_context.ResetToDefault();
            }
            catch (XmlException ex) // default from system folder
            {
                Trace.WriteLineIf(EditorTraces.TraceError, ex, CatError);

                StringBuilder strb = new StringBuilder();
                strb.AppendLine(ex.Message);
                strb.AppendLine();
                strb.Append(Properties.Resources.Msg_LoadDefaultMapFile);
                Utilities.ShowMessage(this, strb.ToString(), null, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                this.m_context.ResetToDefault();
            }
        }

        /// <summary>
        /// Base handlers run first, then the save prompt. Cancel keeps the form open, No closes and
        /// discards changes, and Yes saves before closing.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);

            // Without unsaved changes the form closes with no prompt.
            if (this.m_context.IsDirty)
            {
                DialogResult result = Utilities.ShowMessage(this, Properties.Resources.Msg_SaveChange, null, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);
                if (DialogResult.Cancel == result)
                {
                    e.Cancel = true;
                    return;
                }

                if (DialogResult.Yes == result)
                {
                    // IO and access errors from this save are reported and keep the form open.
                    try
                    {
                        this.m_context.Save();
                    }
                    catch (System.IO.IOException ex)
                    {
                        Trace.WriteLineIf(EditorTraces.TraceError, ex, CatError);

                        Utilities.ShowExceptionMessage(this, ex);
                        e.Cancel = true;
                    }
                    catch (System.UnauthorizedAccessException ex)
                    {
                        Trace.WriteLineIf(EditorTraces.TraceError, ex, CatError);

                        Utilities.ShowExceptionMessage(this, ex);
                        e.Cancel = true;
                    }
                }
            }
        }

        protected override void OnHelpRequested(HelpEventArgs hevent)
        {
            // F1 and the Help menu item both end in _ShowHelp.
            base.OnHelpRequested(hevent);

            this._ShowHelp();
        }

        #endregion


        #region Event Handlers

        private void OnMenuItemClick(object sender, EventArgs e)
        {
            Trace.WriteLine("OnMenuItemClick");

            // A sender that is not a ToolStripItem, a Tag that is not a string, or an empty Tag is
            // ignored; separators carry no Tag.
            ToolStripItem item = sender as ToolStripItem;
            string id = (null != item) ? item.Tag as string : null;
            if (!string.IsNullOrEmpty(id))
                this.ExecuteTool(id);
        }

        private void OnConfigurationLoaded(object sender, EventArgs e)
        {
            this.UpdateView();
        }

        private void OnTreeNodeAfterSelect(object sender, EventArgs e)
        {
            this.UpdateView();
        }

        #endregion


        #region Methods




        private void UpdateView()
        {
            // The tree decides which view matches the selected node; the form only hosts its
            // control.
            IMapView view = this.m_commandTree.UpdateView();
            Control control = (null != view) ? view.Control : null;
            if (null == control) // must have one at least
            {
                this.m_splitContainer.Panel2.Controls.Clear();
                return;
            }

            // Docking is set before the reuse check, so a control that is already shown is still
            // made to fill the panel.
            control.Dock = DockStyle.Fill;

            // nothing to do if the panel already shows this control
            if ((1 == this.m_splitContainer.Panel2.Controls.Count) && object.ReferenceEquals(control, this.m_splitContainer.Panel2.Controls[0]))
                return;

            // The panel holds at most one control. Controls.Clear removes the old view without
            // disposing it, so the tree can return it again later.
            this.m_splitContainer.Panel2.Controls.Clear();
            this.m_splitContainer.Panel2.Controls.Add(control);
        }

        // To dispose everything which user cares
        protected override void Dispose(bool disposing)
        {
            // The designer container is disposed before the base form, and the context after it.
            // Nulling the context makes a second Dispose call skip it.
            if (disposing && (null != this.components))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);

            if (disposing && (null != this.m_context))
            {
                m_context.Dispose();
                this.m_context = null;
            }
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// This method is required for Windows Forms designer support.
        /// Do not change the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditorForm));
            this.m_splitContainer = new System.Windows.Forms.SplitContainer();
            this.m_commandTree = new Agilent.MassSpectrometry.DataAnalysis.Quantitative.ComplianceConfiguration.CommandTreeControl();
            System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
            exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            System.Windows.Forms.MenuStrip menuStrip;
            System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
            System.Windows.Forms.ToolStripMenuItem saveToolStripMenuItem;
            System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
            System.Windows.Forms.ToolStripMenuItem resetAllSettingsToolStripMenuItem;
            System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
            System.Windows.Forms.ToolStripMenuItem importToolStripMenuItem;
            System.Windows.Forms.ToolStripMenuItem exportToolStripMenuItem;
            System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
            System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
            System.Windows.Forms.ToolStripMenuItem toolStripMenuItem4;
            System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
            System.Windows.Forms.ToolStripMenuItem aboutQuantitativeAnalysisToolStripMenuItem;
            menuStrip = new System.Windows.Forms.MenuStrip();
            fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            saveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            resetAllSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            importToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            exportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            toolStripMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            aboutQuantitativeAnalysisToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            menuStrip.SuspendLayout();
            this.m_splitContainer.Panel1.SuspendLayout();
            this.m_splitContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // exitToolStripMenuItem
            // 
            exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            resources.ApplyResources(exitToolStripMenuItem, "exitToolStripMenuItem");
            exitToolStripMenuItem.Tag = Cmd_File_Exit;
            exitToolStripMenuItem.Click += new System.EventHandler(this.OnMenuItemClick);
            // 
            // menuStrip
            // 
            menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            fileToolStripMenuItem,
            helpToolStripMenuItem});
            resources.ApplyResources(menuStrip, "m_menuStrip");
            menuStrip.Name = "m_menuStrip";
            // 
            // fileToolStripMenuItem
            // 
            fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            saveToolStripMenuItem,
            toolStripMenuItem1,
            resetAllSettingsToolStripMenuItem,
            toolStripMenuItem2,
            importToolStripMenuItem,
            exportToolStripMenuItem,
            toolStripMenuItem3,
            exitToolStripMenuItem});
            fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            resources.ApplyResources(fileToolStripMenuItem, "fileToolStripMenuItem");
            // 
            // saveToolStripMenuItem
            // 
            saveToolStripMenuItem.Image = Properties.Resources.SAVE;
            resources.ApplyResources(saveToolStripMenuItem, "saveToolStripMenuItem");
            saveToolStripMenuItem.Name = "saveToolStripMenuItem";
            saveToolStripMenuItem.Tag = Cmd_File_Save;
            saveToolStripMenuItem.Click += new System.EventHandler(this.OnMenuItemClick);
            // 
            // toolStripMenuItem1
            // 
            toolStripMenuItem1.Name = "toolStripMenuItem1";
            resources.ApplyResources(toolStripMenuItem1, "toolStripMenuItem1");
            // 
            // resetAllSettingsToolStripMenuItem
            // 
            resetAllSettingsToolStripMenuItem.Name = "resetAllSettingsToolStripMenuItem";
            resources.ApplyResources(resetAllSettingsToolStripMenuItem, "resetAllSettingsToolStripMenuItem");
            resetAllSettingsToolStripMenuItem.Tag = Cmd_File_ResetToDefault;
            resetAllSettingsToolStripMenuItem.Click += new System.EventHandler(this.OnMenuItemClick);
            // 
            // toolStripMenuItem2
            // 
            toolStripMenuItem2.Name = "toolStripMenuItem3";
            resources.ApplyResources(toolStripMenuItem2, "toolStripMenuItem3");
            // 
            // importToolStripMenuItem
            // 
            importToolStripMenuItem.Name = "importToolStripMenuItem";
            resources.ApplyResources(importToolStripMenuItem, "importToolStripMenuItem");
            importToolStripMenuItem.Tag = Cmd_File_Import;
            importToolStripMenuItem.Click += new System.EventHandler(this.OnMenuItemClick);
            // 
            // exportToolStripMenuItem
            // 
            exportToolStripMenuItem.Name = "exportToolStripMenuItem";
            resources.ApplyResources(exportToolStripMenuItem, "exportToolStripMenuItem");
            exportToolStripMenuItem.Tag = Cmd_File_Export;
            exportToolStripMenuItem.Click += new System.EventHandler(this.OnMenuItemClick);
            // 
            // toolStripMenuItem3
            // 
            toolStripMenuItem3.Name = "toolStripMenuItem2";
            resources.ApplyResources(toolStripMenuItem3, "toolStripMenuItem2");
            // 
            // helpToolStripMenuItem
            // 
            helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            toolStripMenuItem4,
            toolStripSeparator1,
            aboutQuantitativeAnalysisToolStripMenuItem});
            helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            resources.ApplyResources(helpToolStripMenuItem, "helpToolStripMenuItem");
            // 
            // toolStripMenuItem4
            // 
            toolStripMenuItem4.Image = Properties.Resources.HELP;
            resources.ApplyResources(toolStripMenuItem4, "toolStripMenuItem4");
            toolStripMenuItem4.Name = "toolStripMenuItem4";
            toolStripMenuItem4.Tag = Cmd_Help_Help;
            toolStripMenuItem4.Click += new System.EventHandler(this.OnMenuItemClick);
            // 
            // toolStripSeparator1
            // 
            toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(toolStripSeparator1, "toolStripSeparator1");
            // 
            // aboutQuantitativeAnalysisToolStripMenuItem
            // 
            aboutQuantitativeAnalysisToolStripMenuItem.Name = "aboutQuantitativeAnalysisToolStripMenuItem";
            resources.ApplyResources(aboutQuantitativeAnalysisToolStripMenuItem, "aboutQuantitativeAnalysisToolStripMenuItem");
            aboutQuantitativeAnalysisToolStripMenuItem.Tag = Cmd_Help_About;
            aboutQuantitativeAnalysisToolStripMenuItem.Click += new System.EventHandler(this.OnMenuItemClick);
            // 
            // m_splitContainer
            // 
            resources.ApplyResources(this.m_splitContainer, "m_splitContainer");
            this.m_splitContainer.Name = "m_splitContainer";
            // 
            // m_splitContainer.Panel1
            // 
            this.m_splitContainer.Panel1.Controls.Add(this.m_commandTree);
            // 
            // m_commandTree
            // 
            resources.ApplyResources(this.m_commandTree, "m_commandTree");
            this.m_commandTree.Name = "m_commandTree";
            this.m_commandTree.TreeNodeAfterSelect += new System.EventHandler(this.OnTreeNodeAfterSelect);
            // 
            // EditorForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_splitContainer);
            this.Controls.Add(menuStrip);
            this.MainMenuStrip = menuStrip;
            this.Name = "EditorForm";
            menuStrip.ResumeLayout(false);
            menuStrip.PerformLayout();
            this.m_splitContainer.Panel1.ResumeLayout(false);
            this.m_splitContainer.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        #endregion


        #region Tool Execution
        // constants for menu items
        private const string Cmd_File_Save = "File.Save";
        /// <summary>
        /// These ids are assigned as menu item Tags in InitializeComponent and matched in
        /// ExecuteTool, so each must stay unique and be handled by a case below.
        /// </summary>
        private const string Cmd_File_ResetToDefault = "File.ResetToDefault";
        private const string Cmd_File_Import = "File.Import";
        private const string Cmd_File_Export = "File.Export";
        private const string Cmd_File_Exit = "File.Exit";

        private const string Cmd_Help_Help = "Help.Help";
        private const string Cmd_Help_About = "Help.About";

        /// <summary>
        /// An id that matches no case does nothing, because the switch has no default branch.
        /// </summary>
        private void ExecuteTool(string id)
        {
            switch (id)
            {
                case Cmd_File_Save:
                    {
                        // Argument, IO and access errors from Save are shown without a trace; any
                        // other exception propagates to the caller.
                        try
                        {
                            this.m_context.Save();
                        }
                        catch (ArgumentException ex)
                        {
                            Utilities.ShowExceptionMessage(this, ex);
                        }
                        catch (System.IO.IOException ex)
                        {
                            Utilities.ShowExceptionMessage(this, ex);
                        }
                        catch (System.UnauthorizedAccessException ex)
                        {
                            Utilities.ShowExceptionMessage(this, ex);
                        }
                    }
                    break;

                case Cmd_File_ResetToDefault:
                    // Runs immediately, with no confirmation and no error handling.
                    this.m_context.ResetToDefault();
                    break;

                case Cmd_File_Import:
                    {
                        using (OpenFileDialog dialog = new OpenFileDialog())
                        {
                            dialog.Filter = MapFileFilter;
                            // Cancelling returns from the method; the using block still disposes
                            // the dialog.
                            if (DialogResult.OK != dialog.ShowDialog(this))
                                return;

                            // import from a map file
                            try
                            {
                                // Access, security and XML errors are traced and shown, leaving
                                // the form open; other exceptions propagate.
                                this.m_context.Import(dialog.FileName);
                            }
                            catch (System.UnauthorizedAccessException ex)
                            {
                                Trace.WriteLineIf(EditorTraces.TraceError, ex, CatError);

                                Utilities.ShowExceptionMessage(this, ex);
                            }
                            catch (System.Security.SecurityException ex)
                            {
                                Trace.WriteLineIf(EditorTraces.TraceError, ex, CatError);

                                Utilities.ShowExceptionMessage(this, ex);
                            }
                            catch (System.Xml.XmlException ex)
                            {
                                Trace.WriteLineIf(EditorTraces.TraceError, ex, CatError);

                                Utilities.ShowExceptionMessage(this, ex);
                            }
                        }
                    }
                    break;

                case Cmd_File_Export:
                    {
                        using (SaveFileDialog dialog = new SaveFileDialog())
                        {
                            // Uses the same filter as Import, so exported files can be opened
                            // again through the XML entry.
                            dialog.Filter = MapFileFilter;
                            if (DialogResult.OK != dialog.ShowDialog(this))
                                return;

                            // export to a map file
                            try
                            {
                                // Only access and IO errors are reported here; other failures from Export
                                // propagate.
                                this.m_context.Export(dialog.FileName);
                            }
                            catch (System.UnauthorizedAccessException ex)
                            {
                                Trace.WriteLineIf(EditorTraces.TraceError, ex, CatError);

                                Utilities.ShowExceptionMessage(this, ex);
                            }
                            catch (System.IO.IOException ex)
                            {
                                Trace.WriteLineIf(EditorTraces.TraceError, ex, CatError);

                                Utilities.ShowExceptionMessage(this, ex);
                            }
                        }
                    }
                    break;

                case Cmd_File_Exit:
                    // Close raises OnClosing, so the unsaved-changes prompt also applies to this
                    // menu item.
                    this.Close();
                    break;

                case Cmd_Help_Help:
                    // Same path as pressing F1, which goes through OnHelpRequested.
                    this._ShowHelp();
                    break;

                case Cmd_Help_About:
                    {
                        // Shown modally with this form as owner and disposed when it closes.
                        using (AboutBoxDialog dialog = new AboutBoxDialog())
                            dialog.ShowDialog(this);
                    }
                    break;
            }
        }


        /// <summary>
        /// Builds a two-entry dialog filter of alternating description and pattern parts. For
        /// example, labels "XML Files" and "All Files" give "XML Files (*.xml)|*.xml|All Files
        /// (*.*)|*.*". It is internal and static, so it can be used without an instance of the
        /// form.
        /// </summary>
        internal static string MapFileFilter
        {
            get 
            {
                // Uses the current UI culture because the labels are localized resources.
                return string.Format(CultureInfo.CurrentUICulture, "{0} (*.xml)|*.xml|{1} (*.*)|*.*"
                    , Properties.Resources.Label_XMLFiles, Properties.Resources.Label_AllFiles);
            }
        }
        #endregion


        #region Internal Help methods

        /// <summary>
        /// Opens the help file and shows the specified help topic
        /// </summary>
        private void _ShowHelp()
        {
            // Opens the help contents first and then jumps to a topic.
            Utilities.ShowHelpContents(this);
            // The topic id is fixed, so every help request from this form, whether from F1 or the
            // menu, opens the same topic.
            Utilities.ShowHelpTopic(this, 5201);
        }

        #endregion

    }
}
