/*
 * Shows and edits one RTE integrator parameter set through a WinForms data-binding chain: the
 * controls bind to m_bindingSource, which reads from m_parameters, whose BoundObject is the set
 * being edited. Typed text is parsed and checked against each parameter's limits in the Parse
 * handler, and a rejected entry shows up as an error icon on its control. OriginalParameters holds
 * a separate set that Reset copies back into the editor. InitializeComponent must run before the
 * Parse handlers are attached, because it is what creates the bindings.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Agilent.MassSpectrometry.DataAnalysis;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
	public partial class RteIntegratorParametersControl : UserControl
	{
		private const string CatBase = "RteIntegratorParametersControl";
		/// <summary>
		/// Trace category used for the messages written in OnBindingSourceBindingComplete.
		/// </summary>
		private const string CatVerbose = "[VERBOSE] RteIntegratorParametersControl";

		/// <summary>
		/// Created on the components container, so it is disposed together with the control.
		/// </summary>
		private ErrorProvider m_errorProvider;
		/// <summary>
		/// Kept apart from the edited set and read only by Reset, so edits never change it unless a
		/// caller passes the same object to both properties.
		/// </summary>
		private IPSetRTEIntegrator m_originalParameters;

		public RteIntegratorParametersControl()
		{
			InitializeComponent();

			m_originalParameters = new PSetRTEIntegrator();
			m_parameters.BoundObject = new PSetRTEIntegrator();
			m_errorProvider = new ErrorProvider(components);

			// These lines run after InitializeComponent so that the bindings already exist. A
			// control left off this list gets no limit check on its typed text.
			ConnectBinding(m_comboBoxPeakLocation.DataBindings);
			ConnectBinding(m_comboBoxDetectionFiltering.DataBindings);
			ConnectBinding(m_textBoxDataPointSampling.DataBindings);
			ConnectBinding(m_checkBoxSmoothing.DataBindings);
			ConnectBinding(m_textBoxStartThreshold.DataBindings);
			ConnectBinding(m_textBoxStopThreshold.DataBindings);
			ConnectBinding(m_comboBoxBaselinePreference.DataBindings);
			ConnectBinding(m_textBoxBaselineReset.DataBindings);
			ConnectBinding(m_textBoxBaselineValley.DataBindings);
		}

		private void ConnectBinding(ControlBindingsCollection bindings)
		{
			for (int i = 0; i < bindings.Count; i++)
			{
				bindings[i].Parse += Binding_Parse;
			}
		}

		#region Properties
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IPSetRTEIntegrator OriginalParameters
		{
			get
			{
				return m_originalParameters;
			}
			set
			{
				if (value == null)
				{
					throw new ArgumentNullException("value");
				}
				// A null DisplayName is replaced by an empty string before the set is stored.
				if (value.DisplayName == null)
				{
					value.DisplayName = String.Empty;
				}
				m_originalParameters = value;
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IPSetRTEIntegrator Parameters
		{
			get
			{
				return m_parameters.BoundObject;
			}
			set
			{
				if (value == null)
				{
					throw new ArgumentNullException("value");
				}
				if (value.DisplayName == null)
				{
					value.DisplayName = String.Empty;
				}
				// Replacing the bound object rebinds every control to the new set.
				m_parameters.BoundObject = value;
			}
		}

		#endregion

		public void Reset()
		{
			if (m_originalParameters != null)
			{
				// A clone is assigned so that later edits leave the original set untouched and
				// Reset can be called again.
				Parameters = m_originalParameters.Clone();
			}
		}

		private void OnBindingSourceBindingComplete(object sender, BindingCompleteEventArgs e)
		{
			if (ts.TraceVerbose)
			{
				Trace.WriteLine(string.Format(CultureInfo.InvariantCulture, "OnBindingSourceBindingComplete - CompleteContext: {0}, CompleteState: {1}",
					e.BindingCompleteContext, e.BindingCompleteState), CatVerbose);
			}
			// Exceptions thrown from Binding_Parse reach this handler with the Exception state,
			// because every binding has formatting enabled. The exception message arrives as
			// ErrorText. A later successful binding clears the icon again.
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
			// The binding is not cancelled, so an error is only reported through the error icon.
			e.Cancel = false;
		}

		private void Binding_Parse(object sender, ConvertEventArgs e)
		{
			Binding binding = (Binding)sender;
			IPSetRTEIntegrator param = Parameters;
			// The binding member name, such as "StartThreshold", is used as the key into the
			// edited set.
			IParameter iparam = param[binding.BindingMemberInfo.BindingMember];
			LongParameter lparam = iparam as LongParameter;
			if (lparam != null)
			{
				// Values that are not strings, such as combo box SelectedValue or check box
				// Checked, are passed through untouched.
				if (!(e.Value is string))
				{
					return;
				}
				long value;
				try
				{
					value = long.Parse((string)e.Value, CultureInfo.CurrentUICulture);
				}
                catch
                {
					// Unparsable text is refused with a message only when both limits are
					// inclusive. Otherwise the handler returns and e.Value stays a string.
					string message = FormatMessage(lparam);
					if (message != null)
					{
						throw new UIUtils.UIException(message);
					}
					return;
				}
				LongParameterLimit limit = lparam.Limits;
				// Exclusive limits also reject the boundary itself. For example, with an exclusive
				// maximum of 100, an entry of 100 fails, while with an inclusive maximum of 100 it
				// passes.
				if (((LimitType.Inclusive == limit.MaximumLimitType) && (value > limit.Maximum)) ||
					((LimitType.Exclusive == limit.MaximumLimitType) && (value >= limit.Maximum)) ||
					((LimitType.Inclusive == limit.MinimumLimitType) && (value < limit.Minimum)) ||
					((LimitType.Exclusive == limit.MinimumLimitType) && (value <= limit.Minimum)))
				{
					// Out of range is refused even when a limit is exclusive, where no closed-range
					// message is built; the limits are then named as they are.
					throw new UIUtils.UIException(FormatMessage(lparam) ?? String.Format(CultureInfo.CurrentUICulture,
						Agilent.MassSpectrometry.DataAnalysis.Quantitative.Properties.Resources.Msg_EnterIntegerRange, limit.Minimum, limit.Maximum));
				}
				// Storing the parsed long lets the binding write a typed value rather than the
				// text.
				e.Value = value;
			}
			else
			{
				DoubleParameter dparam = iparam as DoubleParameter;
				if (dparam != null)
				{
					if (!(e.Value is string))
					{
						return;
					}
					double value;
					try
					{
						// Parsing uses the current UI culture, so the decimal separator follows
						// the user's settings.
						value = double.Parse((string)e.Value, CultureInfo.CurrentUICulture);
					}
                    catch
                    {
						string message = FormatMessage(dparam);
						if (message != null)
						{
							throw new UIUtils.UIException(message);
						}
						return;
					}
					DoubleParameterLimit limit = dparam.Limits;
					if (((LimitType.Inclusive == limit.MaximumLimitType) && (value > limit.Maximum)) ||
						((LimitType.Exclusive == limit.MaximumLimitType) && (value >= limit.Maximum)) ||
						((LimitType.Inclusive == limit.MinimumLimitType) && (value < limit.Minimum)) ||
						((LimitType.Exclusive == limit.MinimumLimitType) && (value <= limit.Minimum)))
					{
						// Same test as the long branch, applied to doubles; the boundary rules are
						// identical.
						throw new UIUtils.UIException(FormatMessage(dparam) ?? String.Format(CultureInfo.CurrentUICulture,
							Agilent.MassSpectrometry.DataAnalysis.Quantitative.Properties.Resources.Msg_EnterNumberRange, limit.Minimum, limit.Maximum));
					}
					e.Value = value;
				}
			}
		}

		/// <summary>
		/// Returns a range message only when both ends are inclusive, and null otherwise. Callers
		/// fall back to formatting the raw limits when null is returned.
		/// </summary>
		private static string FormatMessage(LongParameter lparam)
		{
			LongParameterLimit limit = lparam.Limits;
			if ((limit.MinimumLimitType == LimitType.Inclusive) && (limit.MaximumLimitType == LimitType.Inclusive))
			{
				return String.Format(CultureInfo.CurrentUICulture, Agilent.MassSpectrometry.DataAnalysis.Quantitative.Properties.Resources.Msg_EnterIntegerRange,
					limit.Minimum, limit.Maximum);
			}
			return null;
		}

		private static string FormatMessage(DoubleParameter dparam)
		{
			DoubleParameterLimit limit = dparam.Limits;
			if ((limit.MinimumLimitType == LimitType.Inclusive) && (limit.MaximumLimitType == LimitType.Inclusive))
			{
				return String.Format(CultureInfo.CurrentUICulture, Agilent.MassSpectrometry.DataAnalysis.Quantitative.Properties.Resources.Msg_EnterNumberRange,
					limit.Minimum, limit.Maximum);
			}
			return null;
		}

		#region Component Designer generated code

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Disposing components also releases the error provider, the binding source,
			// m_parameters and the option lists, since all were created on this container.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Each editable control is bound to m_bindingSource with OnPropertyChanged, so a value is
		/// parsed and written on every change rather than on leaving the field. Each combo box
		/// lists its options by DisplayText and writes the option's Value.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RteIntegratorParametersControl));
			this.m_parameters = new Agilent.MassSpectrometry.DataAnalysis.Quantitative.BindingRteIntegratorParameters(this.components);
			this.m_peakLocationTypes = new Agilent.MassSpectrometry.DataAnalysis.Quantitative.PeakLocationTypeOptions(this.components);
			this.m_detectionFilteringTypes = new Agilent.MassSpectrometry.DataAnalysis.Quantitative.DetectionFilteringTypeOptions(this.components);
			this.m_baselinePreferenceTypes = new Agilent.MassSpectrometry.DataAnalysis.Quantitative.BaselinePreferenceTypeOptions(this.components);
			this.m_groupBoxDetector = new System.Windows.Forms.GroupBox();
			this.m_tableLayoutPanelDetector = new System.Windows.Forms.TableLayoutPanel();
			this.m_comboBoxPeakLocation = new System.Windows.Forms.ComboBox();
			this.m_bindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.m_labelDataPointSampling = new System.Windows.Forms.Label();
			this.m_labelDetectionFiltering = new System.Windows.Forms.Label();
			this.m_labelPeakLocation = new System.Windows.Forms.Label();
			this.m_labelStartThreshold = new System.Windows.Forms.Label();
			this.m_labelStopThreshold = new System.Windows.Forms.Label();
			this.m_comboBoxDetectionFiltering = new System.Windows.Forms.ComboBox();
			this.m_textBoxDataPointSampling = new System.Windows.Forms.TextBox();
			this.m_checkBoxSmoothing = new System.Windows.Forms.CheckBox();
			this.m_textBoxStartThreshold = new System.Windows.Forms.TextBox();
			this.m_textBoxStopThreshold = new System.Windows.Forms.TextBox();
			this.m_groupBoxBaselineAllocation = new System.Windows.Forms.GroupBox();
			this.m_tableLayoutPanelBaselineAllocation = new System.Windows.Forms.TableLayoutPanel();
			this.m_labelPercent = new System.Windows.Forms.Label();
			this.m_comboBoxBaselinePreference = new System.Windows.Forms.ComboBox();
			this.m_labelBaselineReset = new System.Windows.Forms.Label();
			this.m_labelBaselineValley = new System.Windows.Forms.Label();
			this.m_labelBaselinePreference = new System.Windows.Forms.Label();
			this.m_textBoxBaselineReset = new System.Windows.Forms.TextBox();
			this.m_textBoxBaselineValley = new System.Windows.Forms.TextBox();
			this.m_groupBoxDetector.SuspendLayout();
			this.m_tableLayoutPanelDetector.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_bindingSource)).BeginInit();
			this.m_groupBoxBaselineAllocation.SuspendLayout();
			this.m_tableLayoutPanelBaselineAllocation.SuspendLayout();
			this.SuspendLayout();
			this.m_parameters.AllowEdit = true;
			this.m_parameters.AllowNew = false;
			this.m_parameters.AllowRemove = true;
			this.m_parameters.BoundObject = null;
			this.m_parameters.RaiseListChangedEvents = true;
			this.m_peakLocationTypes.Capacity = 4;
			this.m_detectionFilteringTypes.Capacity = 4;
			this.m_baselinePreferenceTypes.Capacity = 4;
			resources.ApplyResources(this.m_groupBoxDetector, "m_groupBoxDetector");
			this.m_groupBoxDetector.Controls.Add(this.m_tableLayoutPanelDetector);
			this.m_groupBoxDetector.Name = "m_groupBoxDetector";
			this.m_groupBoxDetector.TabStop = false;
			resources.ApplyResources(this.m_tableLayoutPanelDetector, "m_tableLayoutPanelDetector");
			this.m_tableLayoutPanelDetector.Controls.Add(this.m_comboBoxPeakLocation, 3, 2);
			this.m_tableLayoutPanelDetector.Controls.Add(this.m_labelDataPointSampling, 0, 0);
			this.m_tableLayoutPanelDetector.Controls.Add(this.m_labelDetectionFiltering, 0, 2);
			this.m_tableLayoutPanelDetector.Controls.Add(this.m_labelPeakLocation, 2, 2);
			this.m_tableLayoutPanelDetector.Controls.Add(this.m_labelStartThreshold, 2, 0);
			this.m_tableLayoutPanelDetector.Controls.Add(this.m_labelStopThreshold, 2, 1);
			this.m_tableLayoutPanelDetector.Controls.Add(this.m_comboBoxDetectionFiltering, 1, 2);
			this.m_tableLayoutPanelDetector.Controls.Add(this.m_textBoxDataPointSampling, 1, 0);
			this.m_tableLayoutPanelDetector.Controls.Add(this.m_checkBoxSmoothing, 0, 1);
			this.m_tableLayoutPanelDetector.Controls.Add(this.m_textBoxStartThreshold, 3, 0);
			this.m_tableLayoutPanelDetector.Controls.Add(this.m_textBoxStopThreshold, 3, 1);
			this.m_tableLayoutPanelDetector.Name = "m_tableLayoutPanelDetector";
			resources.ApplyResources(this.m_comboBoxPeakLocation, "m_comboBoxPeakLocation");
			this.m_comboBoxPeakLocation.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", this.m_bindingSource, "PeakLocation", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.m_comboBoxPeakLocation.DataSource = this.m_peakLocationTypes;
			this.m_comboBoxPeakLocation.DisplayMember = "DisplayText";
			this.m_comboBoxPeakLocation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_comboBoxPeakLocation.FormattingEnabled = true;
			this.m_comboBoxPeakLocation.Name = "m_comboBoxPeakLocation";
			this.m_comboBoxPeakLocation.ValueMember = "Value";
			this.m_bindingSource.DataSource = this.m_parameters;
			this.m_bindingSource.BindingComplete += OnBindingSourceBindingComplete;
			resources.ApplyResources(this.m_labelDataPointSampling, "m_labelDataPointSampling");
			this.m_labelDataPointSampling.Name = "m_labelDataPointSampling";
			resources.ApplyResources(this.m_labelDetectionFiltering, "m_labelDetectionFiltering");
			this.m_labelDetectionFiltering.Name = "m_labelDetectionFiltering";
			resources.ApplyResources(this.m_labelPeakLocation, "m_labelPeakLocation");
			this.m_labelPeakLocation.Name = "m_labelPeakLocation";
			resources.ApplyResources(this.m_labelStartThreshold, "m_labelStartThreshold");
			this.m_labelStartThreshold.Name = "m_labelStartThreshold";
			resources.ApplyResources(this.m_labelStopThreshold, "m_labelStopThreshold");
			this.m_labelStopThreshold.Name = "m_labelStopThreshold";
			resources.ApplyResources(this.m_comboBoxDetectionFiltering, "m_comboBoxDetectionFiltering");
			this.m_comboBoxDetectionFiltering.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", this.m_bindingSource, "DetectionFiltering", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.m_comboBoxDetectionFiltering.DataSource = this.m_detectionFilteringTypes;
			this.m_comboBoxDetectionFiltering.DisplayMember = "DisplayText";
			this.m_comboBoxDetectionFiltering.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_comboBoxDetectionFiltering.FormattingEnabled = true;
			this.m_comboBoxDetectionFiltering.Name = "m_comboBoxDetectionFiltering";
			this.m_comboBoxDetectionFiltering.ValueMember = "Value";
			resources.ApplyResources(this.m_textBoxDataPointSampling, "m_textBoxDataPointSampling");
			this.m_textBoxDataPointSampling.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.m_bindingSource, "DataPointSampling", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.m_textBoxDataPointSampling.Name = "m_textBoxDataPointSampling";
			resources.ApplyResources(this.m_checkBoxSmoothing, "m_checkBoxSmoothing");
			this.m_tableLayoutPanelDetector.SetColumnSpan(this.m_checkBoxSmoothing, 2);
			this.m_checkBoxSmoothing.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.m_bindingSource, "Smoothing", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.m_checkBoxSmoothing.Name = "m_checkBoxSmoothing";
			resources.ApplyResources(this.m_textBoxStartThreshold, "m_textBoxStartThreshold");
			this.m_textBoxStartThreshold.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.m_bindingSource, "StartThreshold", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.m_textBoxStartThreshold.Name = "m_textBoxStartThreshold";
			resources.ApplyResources(this.m_textBoxStopThreshold, "m_textBoxStopThreshold");
			this.m_textBoxStopThreshold.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.m_bindingSource, "StopThreshold", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.m_textBoxStopThreshold.Name = "m_textBoxStopThreshold";
			resources.ApplyResources(this.m_groupBoxBaselineAllocation, "m_groupBoxBaselineAllocation");
			this.m_groupBoxBaselineAllocation.Controls.Add(this.m_tableLayoutPanelBaselineAllocation);
			this.m_groupBoxBaselineAllocation.MinimumSize = new System.Drawing.Size(346, 103);
			this.m_groupBoxBaselineAllocation.Name = "m_groupBoxBaselineAllocation";
			this.m_groupBoxBaselineAllocation.TabStop = false;
			resources.ApplyResources(this.m_tableLayoutPanelBaselineAllocation, "m_tableLayoutPanelBaselineAllocation");
			this.m_tableLayoutPanelBaselineAllocation.Controls.Add(this.m_comboBoxBaselinePreference, 1, 2);
			this.m_tableLayoutPanelBaselineAllocation.Controls.Add(this.m_labelBaselineReset, 0, 0);
			this.m_tableLayoutPanelBaselineAllocation.Controls.Add(this.m_labelBaselineValley, 0, 1);
			this.m_tableLayoutPanelBaselineAllocation.Controls.Add(this.m_labelBaselinePreference, 0, 2);
			this.m_tableLayoutPanelBaselineAllocation.Controls.Add(this.m_labelPercent, 3, 1);
			this.m_tableLayoutPanelBaselineAllocation.Controls.Add(this.m_textBoxBaselineValley, 2, 1);
			this.m_tableLayoutPanelBaselineAllocation.Controls.Add(this.m_textBoxBaselineReset, 2, 0);
			this.m_tableLayoutPanelBaselineAllocation.Name = "m_tableLayoutPanelBaselineAllocation";
			resources.ApplyResources(this.m_labelPercent, "m_labelPercent");
			this.m_labelPercent.Name = "m_labelPercent";
			resources.ApplyResources(this.m_comboBoxBaselinePreference, "m_comboBoxBaselinePreference");
			this.m_tableLayoutPanelBaselineAllocation.SetColumnSpan(this.m_comboBoxBaselinePreference, 3);
			this.m_comboBoxBaselinePreference.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", this.m_bindingSource, "BaselinePreference", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.m_comboBoxBaselinePreference.DataSource = this.m_baselinePreferenceTypes;
			this.m_comboBoxBaselinePreference.DisplayMember = "DisplayText";
			this.m_comboBoxBaselinePreference.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_comboBoxBaselinePreference.FormattingEnabled = true;
			this.m_comboBoxBaselinePreference.Name = "m_comboBoxBaselinePreference";
			this.m_comboBoxBaselinePreference.ValueMember = "Value";
			resources.ApplyResources(this.m_labelBaselineReset, "m_labelBaselineReset");
			this.m_tableLayoutPanelBaselineAllocation.SetColumnSpan(this.m_labelBaselineReset, 2);
			this.m_labelBaselineReset.Name = "m_labelBaselineReset";
			resources.ApplyResources(this.m_labelBaselineValley, "m_labelBaselineValley");
			this.m_tableLayoutPanelBaselineAllocation.SetColumnSpan(this.m_labelBaselineValley, 2);
			this.m_labelBaselineValley.Name = "m_labelBaselineValley";
			resources.ApplyResources(this.m_labelBaselinePreference, "m_labelBaselinePreference");
			this.m_labelBaselinePreference.Name = "m_labelBaselinePreference";
			resources.ApplyResources(this.m_textBoxBaselineReset, "m_textBoxBaselineReset");
			this.m_textBoxBaselineReset.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.m_bindingSource, "BaselineReset", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.m_textBoxBaselineReset.Name = "m_textBoxBaselineReset";
			resources.ApplyResources(this.m_textBoxBaselineValley, "m_textBoxBaselineValley");
			this.m_textBoxBaselineValley.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.m_bindingSource, "BaselineValley", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.m_textBoxBaselineValley.Name = "m_textBoxBaselineValley";
			this.Controls.Add(this.m_groupBoxBaselineAllocation);
			this.Controls.Add(this.m_groupBoxDetector);
			this.MinimumSize = new System.Drawing.Size(430, 214);
			this.Name = "RteIntegratorParametersControl";
			resources.ApplyResources(this, "$this");
			this.m_groupBoxDetector.ResumeLayout(false);
			this.m_tableLayoutPanelDetector.ResumeLayout(false);
			this.m_tableLayoutPanelDetector.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_bindingSource)).EndInit();
			this.m_groupBoxBaselineAllocation.ResumeLayout(false);
			this.m_tableLayoutPanelBaselineAllocation.ResumeLayout(false);
			this.m_tableLayoutPanelBaselineAllocation.PerformLayout();
			this.ResumeLayout(false);

		}

		#endregion

		/// <summary>
		/// Container that owns the non-visual components, so they share the control's lifetime.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.GroupBox m_groupBoxDetector;
		private System.Windows.Forms.Label m_labelDataPointSampling;
		private System.Windows.Forms.Label m_labelPeakLocation;
		private System.Windows.Forms.Label m_labelStopThreshold;
		private System.Windows.Forms.Label m_labelStartThreshold;
		private System.Windows.Forms.Label m_labelDetectionFiltering;
		private System.Windows.Forms.CheckBox m_checkBoxSmoothing;
		private System.Windows.Forms.GroupBox m_groupBoxBaselineAllocation;
		private System.Windows.Forms.Label m_labelBaselinePreference;
		private System.Windows.Forms.Label m_labelBaselineValley;
		private System.Windows.Forms.Label m_labelBaselineReset;
		private System.Windows.Forms.Label m_labelPercent;
		private TableLayoutPanel m_tableLayoutPanelDetector;
		private TextBox m_textBoxDataPointSampling;
		private TableLayoutPanel m_tableLayoutPanelBaselineAllocation;
		private TextBox m_textBoxBaselineReset;
		private TextBox m_textBoxStartThreshold;
		private TextBox m_textBoxStopThreshold;
		private TextBox m_textBoxBaselineValley;
		private ComboBox m_comboBoxPeakLocation;
		private BindingSource m_bindingSource;
		/// <summary>
		/// Bridge whose BoundObject is the parameter set being edited and which serves as
		/// m_bindingSource's data source.
		/// </summary>
		private BindingRteIntegratorParameters m_parameters;
		/// <summary>
		/// Option list used as the peak location combo box's item source.
		/// </summary>
		private PeakLocationTypeOptions m_peakLocationTypes;
		private ComboBox m_comboBoxDetectionFiltering;
		private DetectionFilteringTypeOptions m_detectionFilteringTypes;
		private ComboBox m_comboBoxBaselinePreference;
		private BaselinePreferenceTypeOptions m_baselinePreferenceTypes;
	}
}
