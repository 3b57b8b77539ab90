/*
 * A WinForms control for editing a chromatographic peak filter through data binding. The
 * constructor wraps a new PSetChromPeakFilter in a PeakFilterWrap and makes it the bound object of
 * a BindingPeakFilter list. A BindingSource then connects that list to four threshold radio
 * buttons with their value text boxes and to a maximum-peaks check box and text box. Setting
 * PeakFilter swaps the wrapped filter and forces the list to refresh its single item. Reset
 * restores a clone of OriginalPeakFilter, so that property must be set first. Binding outcomes are
 * shown per control through an ErrorProvider.
 */
using System;
using System.Diagnostics;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;
using Agilent.MassSpectrometry.DataAnalysis;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    public class PeakFilterControl : UserControl
    {
        private const string CatBase = "PeakFilterControl";
        private const string CatVerbose = "[VERBOSE] PeakFilterControl";

        /// <summary>
        /// Reference copy used only by Reset, which binds a clone of it so that edits in the
        /// controls never change this object.
        /// </summary>
        private IPSetPeakFilter m_originalPeakFilter;
        private ErrorProvider m_errorProvider;


        public PeakFilterControl()
        {
            InitializeComponent();

            // Created after InitializeComponent because it needs the components container to
            // exist; being in that container lets Dispose release it.
            m_errorProvider = new ErrorProvider(components);

            // The wrap is also placed in components, and its filter is what the BindingSource
            // exposes through m_peakFilter.
            PeakFilterWrap peakFilterWrap = new PeakFilterWrap(components);
            peakFilterWrap.PeakFilter = new PSetChromPeakFilter();
            m_peakFilter.BoundObject = peakFilterWrap;
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IPSetPeakFilter OriginalPeakFilter
        {
            get
            {
                return m_originalPeakFilter;
            }
            set
            {
                m_originalPeakFilter = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IPSetPeakFilter PeakFilter
        {
            get { return m_peakFilter.BoundObject.PeakFilter; }
            set
            {
                // Read before overwriting so the new value can be compared by reference below.
                IPSetPeakFilter oldPeakFilter = PeakFilter;

                m_peakFilter.BoundObject.PeakFilter = value;

                // BoundObject setter is not changing the object reference.  So BindingList item
                // ListChanged event is not triggered.  Need to do it manually.
                if (!(Object.ReferenceEquals(oldPeakFilter, value)))
                {
                    // Index 0 is the one item the list holds, the wrapped bound object; resetting
                    // it makes every bound control reread its property.
                    m_peakFilter.ResetItem(0);
                }
            }
        }

        public void Reset()
        {
            // With no original filter set, Reset does nothing and keeps the current edits.
            if (m_originalPeakFilter != null)
            {
                // The clone is always a new reference, so the PeakFilter setter always refreshes
                // the controls.
                PeakFilter = (IPSetPeakFilter)m_originalPeakFilter.Clone();
            }
        }

        private void OnBindingSourceBindingComplete(object sender, BindingCompleteEventArgs e)
        {
            if (ts.TraceVerbose)
            {
                Trace.WriteLine(String.Format(CultureInfo.InvariantCulture,
                                              "CompleteContext: {0}, CompleteState: {1}",
                                              e.BindingCompleteContext,
                                              e.BindingCompleteState),
                                CatVerbose);
            }

            // DataError and Exception put the error text beside the failing control, and Success
            // clears it. Any other state leaves the current icon unchanged.
            switch (e.BindingCompleteState)
            {
                case BindingCompleteState.DataError:
                case BindingCompleteState.Exception:
                    m_errorProvider.SetError(e.Binding.Control, e.ErrorText);
                    break;
                case BindingCompleteState.Success:
                    m_errorProvider.SetError(e.Binding.Control, null);
                    break;
            }

            // Leaving Cancel false lets the binding operation go on; the problem is reported only
            // by the error icon.
            e.Cancel = false;
        }

        private void OnThresholdRadioButtonClick(object sender, EventArgs e)
        {
            // The radio buttons have AutoCheck off, so this handler is what checks a clicked
            // button. Its OnPropertyChanged Checked binding then writes the choice to the bound
            // object.
            RadioButton radioButton = sender as RadioButton;
            if (radioButton != null)
            {
                radioButton.Checked = true;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // components owns the binding source, the binding list, the wrap and the error
            // provider, so disposing it releases all of them.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PeakFilterControl));
            this.m_radioButtonAreaPercent = new System.Windows.Forms.RadioButton();
            this.m_radioButtonAreaAbsolute = new System.Windows.Forms.RadioButton();
            this.m_radioButtonHeightPercent = new System.Windows.Forms.RadioButton();
            this.m_radioButtonHeightAbsolute = new System.Windows.Forms.RadioButton();
            this.m_textBoxAreaPercent = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.m_textBoxAreaAbsolute = new System.Windows.Forms.TextBox();
            this.m_textBoxHeightPercent = new System.Windows.Forms.TextBox();
            this.m_textBoxHeightAbsolute = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.m_checkBoxMaxNumPeaks = new System.Windows.Forms.CheckBox();
            this.m_textBoxMaxNumPeaks = new System.Windows.Forms.TextBox();
            this.m_groupBoxThreshold = new System.Windows.Forms.GroupBox();
            this.m_tableLayoutPanelThreshold = new System.Windows.Forms.TableLayoutPanel();
            this.m_groupBoxMaxNumPeaks = new System.Windows.Forms.GroupBox();
            this.m_tableLayoutPanelMaxNumPeaks = new System.Windows.Forms.TableLayoutPanel();
            this.label9 = new System.Windows.Forms.Label();
            this.m_bindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.m_peakFilter = new Agilent.MassSpectrometry.DataAnalysis.Quantitative.BindingPeakFilter(this.components);
            this.m_groupBoxThreshold.SuspendLayout();
            this.m_tableLayoutPanelThreshold.SuspendLayout();
            this.m_groupBoxMaxNumPeaks.SuspendLayout();
            this.m_tableLayoutPanelMaxNumPeaks.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_bindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // m_radioButtonAreaPercent
            // 
            resources.ApplyResources(this.m_radioButtonAreaPercent, "m_radioButtonAreaPercent");
            this.m_radioButtonAreaPercent.AutoCheck = false;
            this.m_radioButtonAreaPercent.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.m_bindingSource, "AreaPercent", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.m_radioButtonAreaPercent.Name = "m_radioButtonAreaPercent";
            this.m_radioButtonAreaPercent.Click += new System.EventHandler(this.OnThresholdRadioButtonClick);
            // 
            // m_radioButtonAreaAbsolute
            // 
            resources.ApplyResources(this.m_radioButtonAreaAbsolute, "m_radioButtonAreaAbsolute");
            this.m_radioButtonAreaAbsolute.AutoCheck = false;
            this.m_radioButtonAreaAbsolute.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.m_bindingSource, "AreaAbsolute", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.m_radioButtonAreaAbsolute.Name = "m_radioButtonAreaAbsolute";
            this.m_radioButtonAreaAbsolute.Click += new System.EventHandler(this.OnThresholdRadioButtonClick);
            // 
            // m_radioButtonHeightPercent
            // 
            resources.ApplyResources(this.m_radioButtonHeightPercent, "m_radioButtonHeightPercent");
            this.m_radioButtonHeightPercent.AutoCheck = false;
            this.m_radioButtonHeightPercent.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.m_bindingSource, "HeightPercent", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.m_radioButtonHeightPercent.Name = "m_radioButtonHeightPercent";
            this.m_radioButtonHeightPercent.Click += new System.EventHandler(this.OnThresholdRadioButtonClick);
            // 
            // m_radioButtonHeightAbsolute
            // 
            resources.ApplyResources(this.m_radioButtonHeightAbsolute, "m_radioButtonHeightAbsolute");
            this.m_radioButtonHeightAbsolute.AutoCheck = false;
            this.m_radioButtonHeightAbsolute.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.m_bindingSource, "HeightAbsolute", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.m_radioButtonHeightAbsolute.Name = "m_radioButtonHeightAbsolute";
            this.m_radioButtonHeightAbsolute.Click += new System.EventHandler(this.OnThresholdRadioButtonClick);
            // 
            // m_textBoxAreaPercent
            // 
            resources.ApplyResources(this.m_textBoxAreaPercent, "m_textBoxAreaPercent");
            this.m_textBoxAreaPercent.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.m_bindingSource, "AreaPercentValue", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.m_textBoxAreaPercent.Name = "m_textBoxAreaPercent";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // m_textBoxAreaAbsolute
            // 
            resources.ApplyResources(this.m_textBoxAreaAbsolute, "m_textBoxAreaAbsolute");
            this.m_textBoxAreaAbsolute.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.m_bindingSource, "AreaAbsoluteValue", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.m_textBoxAreaAbsolute.Name = "m_textBoxAreaAbsolute";
            // 
            // m_textBoxHeightPercent
            // 
            resources.ApplyResources(this.m_textBoxHeightPercent, "m_textBoxHeightPercent");
            this.m_textBoxHeightPercent.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.m_bindingSource, "HeightPercentValue", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.m_textBoxHeightPercent.Name = "m_textBoxHeightPercent";
            // 
            // m_textBoxHeightAbsolute
            // 
            resources.ApplyResources(this.m_textBoxHeightAbsolute, "m_textBoxHeightAbsolute");
            this.m_textBoxHeightAbsolute.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.m_bindingSource, "HeightAbsoluteValue", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.m_textBoxHeightAbsolute.Name = "m_textBoxHeightAbsolute";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // m_checkBoxMaxNumPeaks
            // 
            resources.ApplyResources(this.m_checkBoxMaxNumPeaks, "m_checkBoxMaxNumPeaks");
            this.m_checkBoxMaxNumPeaks.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.m_bindingSource, "MaxNumPeaks", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.m_checkBoxMaxNumPeaks.Name = "m_checkBoxMaxNumPeaks";
            // 
            // m_textBoxMaxNumPeaks
            // 
            resources.ApplyResources(this.m_textBoxMaxNumPeaks, "m_textBoxMaxNumPeaks");
            this.m_textBoxMaxNumPeaks.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.m_bindingSource, "MaxNumPeaksValue", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.m_textBoxMaxNumPeaks.Name = "m_textBoxMaxNumPeaks";
            // 
            // m_groupBoxThreshold
            // 
            resources.ApplyResources(this.m_groupBoxThreshold, "m_groupBoxThreshold");
            this.m_groupBoxThreshold.Controls.Add(this.m_tableLayoutPanelThreshold);
            this.m_groupBoxThreshold.Name = "m_groupBoxThreshold";
            this.m_groupBoxThreshold.TabStop = false;
            // 
            // m_tableLayoutPanelThreshold
            // 
            resources.ApplyResources(this.m_tableLayoutPanelThreshold, "m_tableLayoutPanelThreshold");
            this.m_tableLayoutPanelThreshold.Controls.Add(this.m_radioButtonAreaPercent, 0, 2);
            this.m_tableLayoutPanelThreshold.Controls.Add(this.label8, 1, 3);
            this.m_tableLayoutPanelThreshold.Controls.Add(this.label1, 3, 2);
            this.m_tableLayoutPanelThreshold.Controls.Add(this.m_textBoxAreaPercent, 2, 2);
            this.m_tableLayoutPanelThreshold.Controls.Add(this.label7, 1, 2);
            this.m_tableLayoutPanelThreshold.Controls.Add(this.label5, 1, 0);
            this.m_tableLayoutPanelThreshold.Controls.Add(this.label6, 1, 1);
            this.m_tableLayoutPanelThreshold.Controls.Add(this.m_radioButtonAreaAbsolute, 0, 0);
            this.m_tableLayoutPanelThreshold.Controls.Add(this.m_textBoxAreaAbsolute, 2, 0);
            this.m_tableLayoutPanelThreshold.Controls.Add(this.label2, 3, 0);
            this.m_tableLayoutPanelThreshold.Controls.Add(this.m_radioButtonHeightAbsolute, 0, 1);
            this.m_tableLayoutPanelThreshold.Controls.Add(this.m_textBoxHeightAbsolute, 2, 1);
            this.m_tableLayoutPanelThreshold.Controls.Add(this.label4, 3, 1);
            this.m_tableLayoutPanelThreshold.Controls.Add(this.m_radioButtonHeightPercent, 0, 3);
            this.m_tableLayoutPanelThreshold.Controls.Add(this.m_textBoxHeightPercent, 2, 3);
            this.m_tableLayoutPanelThreshold.Controls.Add(this.label3, 3, 3);
            this.m_tableLayoutPanelThreshold.Name = "m_tableLayoutPanelThreshold";
            // 
            // m_groupBoxMaxNumPeaks
            // 
            resources.ApplyResources(this.m_groupBoxMaxNumPeaks, "m_groupBoxMaxNumPeaks");
            this.m_groupBoxMaxNumPeaks.Controls.Add(this.m_tableLayoutPanelMaxNumPeaks);
            this.m_groupBoxMaxNumPeaks.Name = "m_groupBoxMaxNumPeaks";
            this.m_groupBoxMaxNumPeaks.TabStop = false;
            // 
            // m_tableLayoutPanelMaxNumPeaks
            // 
            resources.ApplyResources(this.m_tableLayoutPanelMaxNumPeaks, "m_tableLayoutPanelMaxNumPeaks");
            this.m_tableLayoutPanelMaxNumPeaks.Controls.Add(this.m_checkBoxMaxNumPeaks, 0, 0);
            this.m_tableLayoutPanelMaxNumPeaks.Controls.Add(this.label9, 2, 0);
            this.m_tableLayoutPanelMaxNumPeaks.Controls.Add(this.m_textBoxMaxNumPeaks, 1, 0);
            this.m_tableLayoutPanelMaxNumPeaks.Name = "m_tableLayoutPanelMaxNumPeaks";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // m_bindingSource
            // 
            this.m_bindingSource.DataSource = this.m_peakFilter;
            this.m_bindingSource.BindingComplete += new System.Windows.Forms.BindingCompleteEventHandler(this.OnBindingSourceBindingComplete);
            // 
            // m_peakFilter
            // 
            this.m_peakFilter.AllowEdit = true;
            this.m_peakFilter.AllowNew = false;
            this.m_peakFilter.AllowRemove = true;
            this.m_peakFilter.BoundObject = null;
            this.m_peakFilter.RaiseListChangedEvents = true;
            // 
            // PeakFilterControl
            // 
            this.Controls.Add(this.m_groupBoxMaxNumPeaks);
            this.Controls.Add(this.m_groupBoxThreshold);
            this.MinimumSize = new System.Drawing.Size(439, 196);
            this.Name = "PeakFilterControl";
            resources.ApplyResources(this, "$this");
            this.m_groupBoxThreshold.ResumeLayout(false);
            this.m_tableLayoutPanelThreshold.ResumeLayout(false);
            this.m_tableLayoutPanelThreshold.PerformLayout();
            this.m_groupBoxMaxNumPeaks.ResumeLayout(false);
            this.m_tableLayoutPanelMaxNumPeaks.ResumeLayout(false);
            this.m_tableLayoutPanelMaxNumPeaks.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_bindingSource)).EndInit();
            this.ResumeLayout(false);

        }

        #region Private member variables.
        private System.Windows.Forms.RadioButton m_radioButtonAreaPercent;
        private System.Windows.Forms.RadioButton m_radioButtonAreaAbsolute;
        private System.Windows.Forms.RadioButton m_radioButtonHeightPercent;
        private System.Windows.Forms.RadioButton m_radioButtonHeightAbsolute;
        private System.Windows.Forms.TextBox m_textBoxAreaPercent;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox m_textBoxAreaAbsolute;
        private System.Windows.Forms.TextBox m_textBoxHeightPercent;
        private System.Windows.Forms.TextBox m_textBoxHeightAbsolute;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.CheckBox m_checkBoxMaxNumPeaks;
        private System.Windows.Forms.TextBox m_textBoxMaxNumPeaks;
        private System.Windows.Forms.GroupBox m_groupBoxThreshold;
        private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelThreshold;
        private System.Windows.Forms.GroupBox m_groupBoxMaxNumPeaks;
        private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelMaxNumPeaks;
        private System.Windows.Forms.Label label9;
        /// <summary>
        /// Data source for every binding in the control; its BindingComplete event drives
        /// OnBindingSourceBindingComplete.
        /// </summary>
        private System.Windows.Forms.BindingSource m_bindingSource;
        /// <summary>
        /// Starts with a null BoundObject here, which the constructor replaces with the wrap.
        /// </summary>
        private BindingPeakFilter m_peakFilter;
        #endregion

        #region Private member variables.
        private IContainer components;
        #endregion
    }
}
