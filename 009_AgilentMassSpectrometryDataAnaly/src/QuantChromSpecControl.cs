/*
 * Renders a quantitation batch's chromatogram and spectrum panes and keeps them in step with a
 * DataNavigator. SetDataNavigator subscribes to the navigator's navigation, batch, method-editing,
 * graphics and command events, and most of these end in UpdatePanes or a PaneManager.UpdateData
 * refresh. Mouse handling runs through a stack of event manipulators, where manual integration is
 * pushed above the default manipulator and popped to leave it. The Draw*To methods render
 * offscreen into any Graphics by swapping the control's pane grid for one temporary pane
 * (TempPane) and restoring it afterwards. The Can* properties and the command methods both read
 * the first series of the selected pane and resolve its row id against the batch data set, so a
 * button's enabled state and its action agree.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Security.Permissions;
using System.Windows.Forms;
using System.Diagnostics;
using Agilent.MassSpectrometry.DataAnalysis;
using Agilent.MassSpectrometry.EventManipulating.Model;
using Agilent.MassSpectrometry.GUI.Plot;
using Agilent.MassSpectrometry.GUI.Plot.Events;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.ChromSpecData;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Configuration;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Toolbar;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{

	public class QuantChromSpecControl :PlotControl
	{

		#region Fields

		//for logging
		private const string CatError = "[ERROR] QuantChromSpecControl";
		/// <summary>
		/// Trace categories passed to Trace.WriteLineIf by the event handlers: one for errors, one
		/// on entering and one on leaving a handler.
		/// </summary>
		private const string CatEnter = "[ENTER] QuantChromSpecControl";
		private const string CatFinish = "[FINISH] QuantChromSpecControl";

		/// <summary>
		/// Stack of event manipulators for this control; the constructor pushes the default one at
		/// the bottom, and OnZoomHistoryChanged and ManualIntegrationMode read or pop its Top.
		/// </summary>
		private EventManipulating.EventContext m_eventContext;
		private DataNavigator m_dataNavigator;
		private ToolbarsManagerBase m_toolbarsManager;
		private PaneManager m_paneManager;
		/// <summary>
		/// Current x unit of chromatogram panes; ChromatogramXUnit passes the old and new unit to
		/// the pane manager whenever it changes.
		/// </summary>
		private DataUnit m_chromXUnit = DataUnit.Minute;
		/// <summary>
		/// Only InternalManualIntegrationMode assigns this; the ManualIntegrationMode setter pushes
		/// or pops a manipulator but never writes it.
		/// </summary>
		private bool m_manualIntegration;

		private ChromSpecProperties m_properties;

		/// <summary>
		/// True between MethodEditingStarted and MethodEditingEnding; Dispose uses it to know
		/// whether the EditMethodState navigation handler is still attached.
		/// </summary>
		private bool m_editingMethod;
		/// <summary>
		/// Set when an application command starts and cleared when it ends; while set, method-edit
		/// navigation changes do not refresh the pane data.
		/// </summary>
		private bool m_suppressUpdateData;

		private ChromSpecToolTip m_tooltip;

		#endregion Fields


		#region Constructor

		/// <summary>
		/// Constructor
		/// </summary>
		public QuantChromSpecControl()
		{
			m_eventContext = new EventManipulating.EventContext();
			m_tooltip = new ChromSpecToolTip(this);
			m_properties = new ChromSpecProperties();
			
			// need to instantiate this pane manager first, before the events are being initialized
			m_paneManager = new PaneManager(this);

			// The pane manager already exists here, as the earlier comment requires, so
			// manipulators pushed next find it.
			m_eventContext.RegisterControl(this);

			// The default manipulator stays at the bottom of the stack; leaving manual integration
			// pops only the manipulator above it.
			DefaultEventManipulatorBase defaultEventManipulator = new DefaultEventManipulatorBase(m_eventContext);
			defaultEventManipulator.Push();

			// No panes exist yet at this point, so this only applies the configured colors.
			InitConfiguration();
		}
		#endregion Constructor

		#region Cleanup

		/// <summary>
		/// Unsubscribes every handler SetDataNavigator attached, so the navigator keeps no
		/// reference to a disposed control, then releases the owned helpers.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (m_properties != null)
				{
					m_properties.Dispose();
					m_properties = null;
				}

				if (m_dataNavigator != null)
				{
					// This handler is attached only while a method is being edited, so it is
					// removed only in that state.
					if (m_editingMethod)
						m_dataNavigator.PresentationState.EditMethodState.NavigationChange -= OnEditMethodStateNavigationChange;

					m_dataNavigator.NavigateChange -= OnNavigateChange;
					m_dataNavigator.CompoundKeyChange -= OnCompoundKeyChange;
					m_dataNavigator.PresentationState.AnalysisStart -= OnAnalysisStart;
					m_dataNavigator.PresentationState.BatchFileClosing -= OnBatchFileClosing;
					m_dataNavigator.PresentationState.MethodEditingStarted -= OnMethodEditingStarted;
					m_dataNavigator.PresentationState.MethodEditingEnding -= OnMethodEditingEnding;
					m_dataNavigator.PresentationState.GraphicsSettingsChanged -= PresentationState_GraphicsSettingsChanged;
					m_dataNavigator.PresentationState.Context.CommandStart -= OnCommandStart;
					m_dataNavigator.PresentationState.Context.CommandEnd -= OnCommandEnd;
					m_dataNavigator = null;
				}

				if (m_eventContext != null)
				{
					// The control is revoked from the event context before the context is
					// disposed.
					m_eventContext.RevokeControl(this);
					m_eventContext.Dispose();
				}

				if (m_paneManager != null)
				{
					m_paneManager.Dispose();
					m_paneManager = null;
				}

				if (m_tooltip != null)
				{
					m_tooltip.Dispose();
					m_tooltip = null;
				}
			}

			base.Dispose(disposing);
		}
		#endregion Cleanup

		#region ChromSpec Configuration
		/// <summary>
		/// Applies the configured colors to the control and re-initialises each existing pane; it
		/// runs from the constructor and again when graphics settings change.
		/// </summary>
		internal void InitConfiguration()
		{
			this.BackColor = ChromSpecConfiguration.BackColor;
			this.ForeColor = ChromSpecConfiguration.ForeColor;
			PaneBorderColor = ChromSpecConfiguration.PaneBorderColor;
			SelectedPaneBorderColor = ChromSpecConfiguration.SelectedPaneBorderColor;

			// Enumeration is skipped while the grid has zero rows or columns, as it does during
			// construction.
			if (0 < this.Panes.RowCount && 0 < this.Panes.ColumnCount)
				foreach (Pane pane in this.Panes)
					if (pane != null)
						PaneRowBase.InitPane(pane);
		}

		/// <summary>
		/// Foreground color for offscreen output; white is also replaced because TempPane draws on
		/// a white background, where white text would not show.
		/// </summary>
		static internal Color DefaultPrintForeColor
		{
			get
			{
				Color foreColor = UIConfiguration.GraphicsForeColor;

				// If Control is used WindowsForms.WindowText some printers complain about not supporting it
				if (SystemColors.WindowText == foreColor || Color.White == foreColor)
					return Color.Black;

				return foreColor;
			}
		}

		/// <summary>
		/// Series color used by every Draw*To method, with the same substitution of black for
		/// window-text or white.
		/// </summary>
		static internal Color DefaultPrintPlotColor
		{
			get
			{
				Color plotColor = UIConfiguration.GraphicsPlotColor;

				// If Control is used WindowsForms.WindowText some printers complain about not supporting it
				if (SystemColors.WindowText == plotColor || Color.White == plotColor)
					return Color.Black;

				return plotColor;
			}
		}
		#endregion ChromSpec Configuration


		#region Public Draw Method
		/// <summary>
		/// Draws one FX data series into rect on the given Graphics. Each axis takes its given
		/// range when non-null and otherwise autoscales; unlike the other draw methods, the range
		/// is applied without checking that Min is below Max.
		/// </summary>
		public void DrawTicTo(IFXData fxData, Graphics graphics, Rectangle rect, PlotRange? rangeX, PlotRange? rangeY)
		{
			// Disposing the TempPane restores the control's own panes, size and colors, even if
			// drawing throws.
			using (TempPane tempPane = new TempPane(this, rect.Size))
			{
				PlotData plotData = new PlotData(this);
				FXDataSeries series = new FXDataSeries(null, fxData, DefaultPrintPlotColor);

				plotData.Add(series);

				tempPane.Pane.PlotData = plotData;
				// The same PlotData serves as plot, peak and marker source, so peaks and markers
				// come from this one series.
				tempPane.Pane.PeakData = plotData;
				tempPane.Pane.MarkerData = plotData;

				if (rangeX != null)
				{
					tempPane.Pane.AxisX.MinValue = rangeX.Value.Min;
					tempPane.Pane.AxisX.MaxValue = rangeX.Value.Max;
				}
				else
				{
					tempPane.Pane.AxisX.AutoScale();
				}

				if (rangeY != null)
				{
					tempPane.Pane.AxisY.MinValue = rangeY.Value.Min;
					tempPane.Pane.AxisY.MaxValue = rangeY.Value.Max;
				}
				else
				{
					tempPane.Pane.AxisY.AutoScale();
				}

				tempPane.Pane.BackColor = Color.Transparent;
				tempPane.Pane.PlotArea.BackColor = Color.Transparent;

				PaneRowBase.SetTitles(tempPane.Pane, plotData, "");

				tempPane.Pane.DrawTo(graphics, rect.Left, rect.Top, rect.Width, rect.Height, true, false);
			}
		}

		/// <summary>
		/// Draws a chromatogram with its cached peaks and optional deconvoluted components. The
		/// axes are first fitted to the peak, else to the compound's calibration level, else
		/// autoscaled; an explicit range then overrides an axis only when Min &lt; Max, so a range
		/// of 5..5 keeps the fitted axis.
		/// </summary>
		public void DrawChromatogramTo(
			IFXData fxData,
			RowIdBase rowId,
			IEnumerable<CachedPeak> peaks,
			IEnumerable<Component> components,
			Graphics graphics,
			Rectangle rect,
			bool fitToPeak,
			QuantitationDataSet.TargetCompoundRow compoundToFitToLevel,
			bool fitToLowest,
			System.Nullable<Agilent.MassSpectrometry.GUI.Plot.PlotRange> rangeX,
			System.Nullable<Agilent.MassSpectrometry.GUI.Plot.PlotRange> rangeY)
		{
			using (TempPane tempPane = new TempPane(this, rect.Size))
			{
				PlotData plotData = new PlotData(this);
				PeakCachedChromData series = new PeakCachedChromData(this, rowId, fxData, DefaultPrintPlotColor);

				series.AddPeaks(peaks);
				plotData.Add(series);

				if (components != null)
				{
					// Component colors are picked by position, so the first component gets
					// GetDeconvolutedComponentColor(0), the second 1, and so on.
					int i = 0;
					foreach (Component component in components)
					{
						Color color = this.Properties.GetDeconvolutedComponentColor( i );
						plotData.Add(new ComponentData(component, color));
						i++;
					}
				}

				tempPane.Pane.PlotData = plotData;
				tempPane.Pane.PeakData = plotData;
				tempPane.Pane.MarkerData = plotData;

				tempPane.Pane.BackColor = Color.Transparent;
				tempPane.Pane.PlotArea.BackColor = Color.Transparent;

				if (fitToPeak)
					PaneManager.FitToPeak(tempPane.Pane);
				else if (compoundToFitToLevel != null)
					PaneManager.FitToCalibrationLevel(tempPane.Pane, compoundToFitToLevel, fitToLowest);
				else
				{
					tempPane.Pane.AxisX.AutoScale();
					tempPane.Pane.AxisY.AutoScale();
				}

				if (rangeX != null)
				{
					if (rangeX.Value.Min < rangeX.Value.Max)
					{
						tempPane.Pane.AxisX.MinValue = rangeX.Value.Min;
						tempPane.Pane.AxisX.MaxValue = rangeX.Value.Max;
					}
				}
				if (rangeY != null)
				{
					if (rangeY.Value.Min < rangeY.Value.Max)
					{
						tempPane.Pane.AxisY.MinValue = rangeY.Value.Min;
						tempPane.Pane.AxisY.MaxValue = rangeY.Value.Max;
					}
				}

				PaneRowBase.SetTitles(tempPane.Pane, plotData, string.Empty);

				tempPane.Pane.DrawTo(graphics, rect.Left, rect.Top, rect.Width, rect.Height, true, false);
			}
		}

		/// <summary>
		/// Draws a spectrum with peak labels, or an empty pane titled with errorMessage when
		/// spectrum is null. It reads the instrument type from the navigator, so SetDataNavigator
		/// must have been called first.
		/// </summary>
		public void DrawSpectrumTo(ISpectrum spectrum, double selectedMZ, double fitToPeakMinMZ, double fitToPeakMaxMZ, Graphics graphics, Rectangle rect, string errorMessage)
		{
			using (TempPane tempPane = new TempPane(this, rect.Size))
			{
				InstrumentType instrumentType = m_dataNavigator.PresentationState.InstrumentType;

				PlotData plotData = new PlotData(this);

				if (spectrum != null)
				{
					// The selected m/z and the fit-to-peak m/z bounds are handed to the series
					// together with the instrument type.
					SpecData series = new SpecData(null, spectrum, DefaultPrintPlotColor, selectedMZ, fitToPeakMinMZ, fitToPeakMaxMZ, instrumentType);
					plotData.Add(series);
				}

				tempPane.Pane.PlotData = plotData;
				tempPane.Pane.PeakData = plotData;

				tempPane.Pane.BackColor = Color.Transparent;
				tempPane.Pane.PlotArea.BackColor = Color.Transparent;

				tempPane.Pane.AxisX.AutoScale();
				tempPane.Pane.AxisY.AutoScale();

				// Labels are placed at peaks; GetAutoScaleRangeX pads spectrum panes to leave room
				// for them.
				tempPane.Pane.PeakLabels.Mode = PeakLabelMode.Peak;

				PaneRowBase.SetTitles(tempPane.Pane, plotData, errorMessage);

				tempPane.Pane.DrawTo(graphics, rect.Left, rect.Top, rect.Width, rect.Height, true, false);
			}
		}

		/// <summary>
		/// Draws a compound chromatogram overlaid with its qualifier chromatograms. Axis fitting
		/// follows DrawChromatogramTo without the calibration-level case, and explicit ranges
		/// override only when Min &lt; Max.
		/// </summary>
		public void DrawQualifiersTo(QualifierChromatogram compoundChromatogram, IEnumerable<QualifierChromatogram> qualifierChromatograms,
										Graphics graphics, Rectangle rect, bool fitToPeak, PlotRange? rangeX, PlotRange? rangeY)
		{
			using (TempPane tempPane = new TempPane(this, rect.Size))
			{
				PlotData plotData = new PlotData(this);

				PaneRowCompound.CreateQualifiersData(this, plotData, compoundChromatogram, qualifierChromatograms, false);

				tempPane.Pane.PlotData = plotData;
				tempPane.Pane.PeakData = plotData;
				tempPane.Pane.MarkerData = plotData;

				tempPane.Pane.BackColor = Color.Transparent;
				tempPane.Pane.PlotArea.BackColor = Color.Transparent;

				if (fitToPeak)
					PaneManager.FitToPeak(tempPane.Pane);
				else
				{
					tempPane.Pane.AxisX.AutoScale();
					tempPane.Pane.AxisY.AutoScale();
				}

				if (rangeX != null)
				{
					if (rangeX.Value.Min < rangeX.Value.Max)
					{
						tempPane.Pane.AxisX.MinValue = rangeX.Value.Min;
						tempPane.Pane.AxisX.MaxValue = rangeX.Value.Max;
					}
				}
				if (rangeY != null)
				{
					if (rangeY.Value.Min < rangeY.Value.Max)
					{
						tempPane.Pane.AxisY.MinValue = rangeY.Value.Min;
						tempPane.Pane.AxisY.MaxValue = rangeY.Value.Max;
					}
				}

				PaneRowBase.SetTitles(tempPane.Pane, plotData, string.Empty);
				// The title text from SetTitles is blanked so the only title shown is the one
				// DrawQualifiersPaneTitle paints after DrawTo.
				tempPane.Pane.Title.Text = string.Empty;

				tempPane.Pane.DrawTo(graphics, rect.Left, rect.Top, rect.Width, rect.Height, true, false);

				// These two calls paint over the already rendered pane, using the same rectangle
				// and Graphics that DrawTo used.
				DrawPaneEventArgs e = new DrawPaneEventArgs(tempPane.Pane, rect, graphics);
				PaneRowCompound.DrawQualifiersPaneTitle(e);
				PaneRowCompound.DrawQualifiersInfo(e);
			}
		}
		#endregion Public Draw Method

		#region Properties
		/// <summary>
		/// Null until SetDataNavigator is called; most members below read PresentationState through
		/// it without a null check.
		/// </summary>
		internal DataNavigator DataNavigator { get { return m_dataNavigator; } }
		internal PaneManager PaneManager { get { return m_paneManager; } }
		internal ChromSpecProperties Properties { get { return m_properties; } }
		internal ToolbarsManagerBase ToolbarsManager { get { return m_toolbarsManager; } set { m_toolbarsManager = value; } }

		/// <summary>
		/// True when any pane holds an FX data series whose data is a chromatogram; a layout with
		/// only spectrum panes, or with no data, gives false.
		/// </summary>
		internal bool CanManualIntegrate
		{
			get
			{
				foreach (Pane pane in this.Panes)
				{
					if (pane == null)
						continue;
					PlotData plotData = pane.PlotData as PlotData;
					if (plotData == null)
						continue;
					for (int k = 0; k < plotData.Count; k++)
					{
						if (plotData[k] is FXDataSeries)
						{
							FXDataSeries series = (FXDataSeries)plotData[k];
							if (series.FXData is IChromatogram)
								return true;
						}
					}
				}
				return false;
			}
		}

		/// <summary>
		/// Write-only switch that starts or ends manual integration in the pane manager; writing
		/// the current value again does nothing.
		/// </summary>
		internal bool InternalManualIntegrationMode
		{
			set
			{
				if (m_manualIntegration != value)
				{
					m_manualIntegration = value;

					if (m_manualIntegration)
						m_paneManager.StartManualIntegration();
					else
						m_paneManager.EndManualIntegration();
				}
			}
		}

		/// <summary>
		/// The getter reports the field; the setter only pushes or pops the manual integration
		/// manipulator, so the getter changes once InternalManualIntegrationMode is set.
		/// </summary>
		internal bool ManualIntegrationMode
		{
			get { return m_manualIntegration; }
			set
			{
				if (value)
				{
					if (!ManualIntegrationMode)
					{
						// Pushed only when not already in manual integration, so repeated true
						// writes do not stack manipulators.
						ManualIntegrationEventManipulator manualIntegrationEventManipulator = new ManualIntegrationEventManipulator(m_eventContext, new ManualIntegration(), this);
						manualIntegrationEventManipulator.Push();
						this.Invalidate();
					}

					// Focus is taken on every true write, even if the mode was already on, so
					// keyboard input goes to this control.
					this.Focus();
				}
				else
				{
					if (ManualIntegrationMode)
					{
						// Pops the top manipulator, which is the manual integration one as long as
						// nothing has been pushed above it since.
						m_eventContext.Pop(m_eventContext.Top);
						this.Invalidate();
					}
				}
			}
		}

		/// <summary>
		/// Each Show* setter stores its flag in the properties object and then recomputes the pane
		/// layout through the pane manager.
		/// </summary>
		internal bool ShowChromatogram
		{
			get { return m_properties.ShowChromatogram; }
			set
			{
				m_properties.ShowChromatogram = value;
				m_properties.UpdatePaneLayout(m_paneManager);
			}
		}

		internal bool ShowSpectrum
		{
			get { return m_properties.ShowSpectrum; }
			set
			{
				m_properties.ShowSpectrum = value;
				m_properties.UpdatePaneLayout(m_paneManager);
			}
		}

		internal bool ShowIstd
		{
			get { return m_properties.ShowIstd; }
			set
			{
				m_properties.ShowIstd = value;
				m_properties.UpdatePaneLayout(m_paneManager);
			}
		}

		internal bool ShowQualifiers
		{
			get { return m_properties.ShowQualifiers; }
			set
			{
				m_properties.ShowQualifiers = value;
				m_properties.UpdatePaneLayout(m_paneManager);
			}
		}

		/// <summary>
		/// Only a real change reaches the pane manager, which receives both units to convert the
		/// chromatogram panes.
		/// </summary>
		internal DataUnit ChromatogramXUnit
		{
			get { return m_chromXUnit; }
			set
			{
				DataUnit oldValue = m_chromXUnit;
				if (oldValue != value)
				{
					m_chromXUnit = value;
					m_paneManager.UpdateChromatogramXUnit(oldValue, value);
				}
			}
		}


		internal bool CanCopy
		{
			get { return null != GetSelectedPane(); }
		}

		/// <summary>
		/// False while editing a method, outside manual integration, or without a selected pane
		/// holding data. For a compound series it returns the primary hit peak's ManuallyIntegrated
		/// flag; for a qualifier series, the flag of its first peak qualifier row. A null flag
		/// counts as false.
		/// </summary>
		internal bool CanClearManualIntegration
		{
			get
			{
				PresentationState ps = m_dataNavigator.PresentationState;
				if (ps.EditingMethod)
					return false;

				if (!ManualIntegrationMode)
					return false;

				Pane pane = GetSelectedPane();
				if (pane == null)
					return false;
				PlotData plotData = pane.PlotData as PlotData;

				if (plotData == null)
					return false;

				if (plotData.Count == 0)
					return false;

				// Only the first series of the pane decides the result.
				if (plotData[0] is CompoundChromData || plotData[0] is ChromSpecData.PeakCachedChromData)
				{
					SeriesDataBase series = plotData[0] as SeriesDataBase;
					RowIdBase rowId = (series != null ? series.RowId : null);      // can use the rowId, if the data has updated
					// The row is found again in the current batch data set through the stored id,
					// rather than through a row reference kept from an earlier refresh.
					DataRow dataRow = (rowId != null ? rowId.FindRow(ps.Context.BatchDataSet) : null);      // can use the rowId, if the data has updated
					QuantitationDataSet.TargetCompoundRow compoundRow = dataRow as QuantitationDataSet.TargetCompoundRow;
					QuantitationDataSet.TargetQualifierRow qualifierRow = dataRow as QuantitationDataSet.TargetQualifierRow;

					if (compoundRow != null)
					{
						if (!compoundRow.IsPrimaryHitPeakIDNull())
						{
							QuantitationDataSet.PeakRow peakRow = ps.Context.BatchDataSet.Peak.FindByBatchIDSampleIDCompoundIDPeakID(
								compoundRow.BatchID, compoundRow.SampleID, compoundRow.CompoundID, compoundRow.PrimaryHitPeakID);

							return peakRow != null && !peakRow.IsManuallyIntegratedNull() && peakRow.ManuallyIntegrated;
						}
					}
					else if (qualifierRow != null)
					{
						QuantitationDataSet.PeakQualifierRow[] peakQualifierRows = qualifierRow.GetPeakQualifierRows();
						return peakQualifierRows != null && 0 < peakQualifierRows.Length && !peakQualifierRows[0].IsManuallyIntegratedNull() && peakQualifierRows[0].ManuallyIntegrated;
					}
				}

				return false;
			}
		}

		/// <summary>
		/// True outside method editing when the selected pane holds at least one series and is not
		/// a spectrum pane.
		/// </summary>
		internal bool CanShowIntegrationSetupDialog
		{
			get
			{
				PresentationState ps = m_dataNavigator.PresentationState;
				if (ps.EditingMethod)
					return false;

				Pane pane = GetSelectedPane();
				if (pane == null)
					return false;
				PlotData plotData = pane.PlotData as PlotData;

				if (plotData == null)
					return false;

				if (plotData.Count == 0)
					return false;

				return !IsSpectrumPane(pane);
			}
		}

		/// <summary>
		/// With one series, that series' row decides. With several, only qualifier series count and
		/// any one of them with modified parameters gives true; for a compound plus two qualifiers
		/// where only the second qualifier is modified, the result is true, while a modified
		/// compound alone gives false.
		/// </summary>
		internal bool CanRestoreIntegrationSetup
		{
			get
			{
				PresentationState ps = m_dataNavigator.PresentationState;
				if (ps.EditingMethod)
					return false;

				Pane pane = GetSelectedPane();
				if (pane == null)
					return false;

				if (IsSpectrumPane(pane))
					return false;

				PlotData plotData = pane.PlotData as PlotData;

				if (plotData == null)
					return false;

				if (plotData.Count == 0)
					return false;

				if (1 == plotData.Count)
					return _CanRestoreIntegrationSetup(plotData[0].RowId);

				if (1 < plotData.Count)
					for (int i = 0; i < plotData.Count; i++)
						if (plotData[i].RowId is TargetQualifierRowId && _CanRestoreIntegrationSetup(plotData[i].RowId))
							return true;

				return false;
			}
		}

		/// <summary>
		/// Finds the compound or qualifier row by its key fields and returns its
		/// IntegrationParametersModified flag; a missing row, a null flag or any other kind of row
		/// id gives false.
		/// </summary>
		private bool _CanRestoreIntegrationSetup(RowIdBase rowId)
		{
			QuantitationDataSet dataSet = m_dataNavigator.PresentationState.Context.BatchDataSet;

			TargetCompoundRowId targetCompoundRowId = rowId as TargetCompoundRowId;
			if (targetCompoundRowId != null)
			{
				QuantitationDataSet.TargetCompoundRow row = dataSet.TargetCompound.FindByBatchIDSampleIDCompoundID(
					targetCompoundRowId.BatchId, targetCompoundRowId.SampleId, targetCompoundRowId.CompoundId);

				if (row != null && !row.IsIntegrationParametersModifiedNull() && row.IntegrationParametersModified)
					return true;
			}

			TargetQualifierRowId qualifierRowId = rowId as TargetQualifierRowId;
			if (qualifierRowId != null)
			{
				QuantitationDataSet.TargetQualifierRow row2 = dataSet.TargetQualifier.FindByBatchIDSampleIDCompoundIDQualifierID(
					qualifierRowId.BatchId, qualifierRowId.SampleId, qualifierRowId.CompoundId, qualifierRowId.QualifierId);

				if (row2 != null && !row2.IsIntegrationParametersModifiedNull() && row2.IntegrationParametersModified)
					return true;
			}

			return false;
		}

		/// <summary>
		/// Returns the first selected pane in the grid's enumeration order, or null when none is
		/// selected.
		/// </summary>
		internal Pane ActivePlotPane
		{
			get
			{
				foreach (Pane pane in this.Panes)
				{
					if (pane != null && pane.Selected)
						return pane;
				}

				return null;
			}
		}
		#endregion
        
		#region Public Methods
		
		/// <summary>
		/// For GSMS instruments the qualifier and spectrum panes are hidden before the layout is
		/// built. After subscribing the handlers, the panes are laid out and OnNavigateChange is
		/// called directly, so data loads without waiting for a navigation event.
		/// </summary>
		public void SetDataNavigator(DataNavigator dataNavigator)
		{
			m_dataNavigator = dataNavigator;
			if (m_dataNavigator != null)
			{
				if (InstrumentType.GSMS == m_dataNavigator.PresentationState.InstrumentType)
				{
					m_properties.ShowQualifiers = false;
					m_properties.ShowSpectrum = false;
				}

				m_dataNavigator.NavigateChange += OnNavigateChange;
				m_dataNavigator.CompoundKeyChange += OnCompoundKeyChange;
				m_dataNavigator.PresentationState.BatchFileClosing += OnBatchFileClosing;
				m_dataNavigator.PresentationState.MethodEditingStarted += OnMethodEditingStarted;
				m_dataNavigator.PresentationState.MethodEditingEnding += OnMethodEditingEnding;
				m_dataNavigator.PresentationState.AnalysisStart += OnAnalysisStart;
				m_dataNavigator.PresentationState.GraphicsSettingsChanged += PresentationState_GraphicsSettingsChanged;
				m_dataNavigator.PresentationState.Context.CommandStart += OnCommandStart;
				m_dataNavigator.PresentationState.Context.CommandEnd += OnCommandEnd;
			}

			m_paneManager.LayoutPanes();
			OnNavigateChange(m_dataNavigator, EventArgs.Empty);
		}

		/// <summary>
		/// Callers need unmanaged-code permission through the link demand. A spectrum pane also
		/// puts a SpectrumTransfer of its spectrum into the same DataObject, so the clipboard holds
		/// the data as well as the pane image.
		/// </summary>
		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		internal void Copy()
		{
			Pane pane = GetSelectedPane();
			if (pane == null)
				return;

			DataObject dataObject = new DataObject();
			if (IsSpectrumPane(pane))
			{
				SpecData specData = ((PlotData)pane.PlotData)[0] as SpecData;
				ISpectrum spectrum = specData.FXData as ISpectrum;

				dataObject.SetData(new SpectrumTransfer(spectrum));
			}

			PlotUtils.PutPaneImageOnClipboard(new Pane[] { pane }, dataObject);
		}

		/// <summary>
		/// Builds a clear-manual-integration command for the compound or qualifier row behind the
		/// selected pane's first series and runs it through the presentation state, with the pane
		/// manager's control as the source; other row id kinds leave command null.
		/// </summary>
		internal void ClearManualIntegration()
		{
			Pane pane = GetSelectedPane();
			if (pane == null)
				return;
			PlotData plotData = pane.PlotData as PlotData;
			if (plotData == null)
				return;
			SeriesDataBase series = plotData[0];
			if (series == null)
				return;

			PresentationState ps = m_dataNavigator.PresentationState;
			AppCommandBase command = null;

			RowIdBase rowId = series.RowId;
			TargetCompoundRowId targetCompoundRowId = rowId as TargetCompoundRowId;
			TargetQualifierRowId qualifierRowId = rowId as TargetQualifierRowId;

			if (targetCompoundRowId != null)
				command = new CmdClearManualIntegration(ps.Context, rowId.BatchId, rowId.SampleId, targetCompoundRowId.CompoundId);
			else if (qualifierRowId != null)
				command = new CmdClearManualIntegration(ps.Context, rowId.BatchId, rowId.SampleId, qualifierRowId.CompoundId, qualifierRowId.QualifierId);

			ps.ExecuteCommand(m_paneManager.Control, command);
		}

		/// <summary>
		/// Unlike CanClearManualIntegration, only a compound series qualifies, and it needs an
		/// existing primary hit peak row rather than one already manually integrated.
		/// </summary>
		internal bool CanZeroPeak
		{
			get
			{
				PresentationState ps = m_dataNavigator.PresentationState;
				if (ps.EditingMethod)
					return false;

				if (!ManualIntegrationMode)
					return false;

				Pane pane = GetSelectedPane();
				if (pane == null)
					return false;

				PlotData plotData = pane.PlotData as PlotData;

				if (plotData == null)
					return false;

				if (plotData.Count == 0)
					return false;

				SeriesDataBase series = plotData[0];
				if (series == null)
					return false;

				RowIdBase rowId = series.RowId;      // can use the rowId, if the data has updated
				DataRow dataRow = (rowId != null ? rowId.FindRow(ps.Context.BatchDataSet) : null);      // can use the rowId, if the data has updated
				QuantitationDataSet.TargetCompoundRow compoundRow = dataRow as QuantitationDataSet.TargetCompoundRow;

				if (compoundRow == null)
					return false;

				if (compoundRow.IsPrimaryHitPeakIDNull())
					return false;

				QuantitationDataSet.PeakRow peakRow = ps.Context.BatchDataSet.Peak.FindByBatchIDSampleIDCompoundIDPeakID(
					compoundRow.BatchID, compoundRow.SampleID, compoundRow.CompoundID, compoundRow.PrimaryHitPeakID);

				if (peakRow == null)
					return false;

				return true;
			}
		}

		/// <summary>
		/// Runs the same lookups as CanZeroPeak, apart from the manual integration check, and
		/// returns quietly at the first missing piece; only then does it issue the zero-out
		/// command.
		/// </summary>
		public void ZeroPeak()
		{
			PresentationState ps = m_dataNavigator.PresentationState;
			if (ps.EditingMethod)
				return;

			Pane pane = GetSelectedPane();
			if (pane == null)
				return;

			PlotData plotData = pane.PlotData as PlotData;
			if (plotData == null)
				return;
			if (plotData.Count == 0)
				return;
			SeriesDataBase series = plotData[0];
			if (series == null)
				return;
			RowIdBase rowId = series.RowId;      // can use the rowId, if the data has updated
			DataRow dataRow = (rowId != null ? rowId.FindRow(ps.Context.BatchDataSet) : null);      // can use the rowId, if the data has updated
			QuantitationDataSet.TargetCompoundRow compoundRow = dataRow as QuantitationDataSet.TargetCompoundRow;
			if (compoundRow == null)
				return;
			if (compoundRow.IsPrimaryHitPeakIDNull())
				return;
			QuantitationDataSet.PeakRow peakRow = ps.Context.BatchDataSet.Peak.FindByBatchIDSampleIDCompoundIDPeakID(
				compoundRow.BatchID, compoundRow.SampleID, compoundRow.CompoundID, compoundRow.PrimaryHitPeakID);
			if (peakRow == null)
				return;

			// The command is keyed by batch, sample and compound only, taken from the peak row
			// found above.
			CmdZeroOutPeak command = new CmdZeroOutPeak(ps.Context, peakRow.BatchID, peakRow.SampleID, peakRow.CompoundID);

			ps.ExecuteCommand(this, command);
		}

		/// <summary>
		/// Picks the row whose integration setup to show. One series uses that series directly.
		/// Several series offer only their qualifiers; exactly one qualifier is taken without
		/// asking, otherwise the user chooses, and cancelling shows nothing.
		/// </summary>
		internal void ShowIntegrationSetupDialog()
		{
			PresentationState ps = m_dataNavigator.PresentationState;
			if (ps.EditingMethod)
				return;

			Pane pane = GetSelectedPane();
			if (pane == null)
				return;

			PlotData plotData = pane.PlotData as PlotData;

			if (plotData == null)
				return;

			if (plotData.Count == 0)
				return;


			RowIdBase rowId = null;
			if (1 == plotData.Count)
			{
				rowId = plotData[0].RowId;
			}
			else if (1 < plotData.Count)
			{
				using (ChooseChromatogram dialog = new ChooseChromatogram())
				{
					RowIdBase firstQualRowId = null;
					for (int i = 0; i < plotData.Count; i++)
					{
						TargetQualifierRowId qualRowId = plotData[i].RowId as TargetQualifierRowId;
						if (qualRowId != null)
						{
							firstQualRowId = qualRowId;
							dialog.Add(qualRowId, plotData[i].Title);
						}
					}

					if (1 == dialog.Count)
						rowId = firstQualRowId;
					else if (DialogResult.OK == dialog.ShowDialog())
						rowId = dialog.SelectedRowId;
				}
			}

			if (rowId != null)
				ShowIntegrationSetupDialog(rowId);
		}

		/// <summary>
		/// Opens the compound or the qualifier integration setup dialog modally, owned by this
		/// control, and disposes it afterwards; any other row id kind opens nothing.
		/// </summary>
		private void ShowIntegrationSetupDialog(RowIdBase rowId)
		{
			PresentationState ps = m_dataNavigator.PresentationState;
			QuantitationDataSet dataSet = ps.Context.BatchDataSet;

			Form dialog = null;

			TargetCompoundRowId targetCompoundRowId = rowId as TargetCompoundRowId;
			TargetQualifierRowId qualifierRowId = rowId as TargetQualifierRowId;
			if (targetCompoundRowId != null)
			{
				QuantitationDataSet.TargetCompoundRow compoundRow = dataSet.TargetCompound.FindByBatchIDSampleIDCompoundID(
					targetCompoundRowId.BatchId, targetCompoundRowId.SampleId, targetCompoundRowId.CompoundId);

				dialog = new CompoundIntegrationSetupDialog(ps, compoundRow);
			}
			else if (qualifierRowId != null)
			{
				QuantitationDataSet.TargetQualifierRow qualifierRow = dataSet.TargetQualifier.FindByBatchIDSampleIDCompoundIDQualifierID(
					qualifierRowId.BatchId, qualifierRowId.SampleId, qualifierRowId.CompoundId, qualifierRowId.QualifierId);

				dialog = new TargetQualifierIntegrationSetupDialog(ps, qualifierRow);
			}

			if (dialog == null)
				return;

			using (dialog)
			{
				dialog.ShowDialog(this);
			}
		}

		/// <summary>
		/// Same selection as ShowIntegrationSetupDialog, except that only rows whose integration
		/// parameters were modified are offered; one such qualifier is restored without asking.
		/// </summary>
		internal void RestoreIntegrationSetup()
		{
			PresentationState ps = m_dataNavigator.PresentationState;
			if (ps.EditingMethod)
				return;

			Pane pane = GetSelectedPane();
			if (pane == null)
				return;

			PlotData plotData = pane.PlotData as PlotData;

			if (plotData == null)
				return;

			if (plotData.Count == 0)
				return;

			RowIdBase rowId = null;
			if (1 == plotData.Count)
			{
				if (_CanRestoreIntegrationSetup(plotData[0].RowId))
					rowId = plotData[0].RowId;
			}
			else if (1 < plotData.Count)
			{
				using (ChooseChromatogram dialog = new ChooseChromatogram())
				{
					RowIdBase firstQualRowId = null;
					for (int i = 0; i < plotData.Count; i++)
					{
						TargetQualifierRowId qualRowId = plotData[i].RowId as TargetQualifierRowId;
						if (qualRowId != null && _CanRestoreIntegrationSetup(qualRowId))
						{
							firstQualRowId = qualRowId;
							dialog.Add(qualRowId, plotData[i].Title);
						}
					}

					if (1 == dialog.Count)
						rowId = firstQualRowId;
					else if (DialogResult.OK == dialog.ShowDialog())
						rowId = dialog.SelectedRowId;
				}
			}

			if (rowId != null)
				RestoreIntegrationSetup(rowId);
		}

		/// <summary>
		/// The compound and qualifier restore commands differ; the command runs through the
		/// presentation state only when one was built.
		/// </summary>
		private void RestoreIntegrationSetup(RowIdBase rowId)
		{
			AppCommandBase command = null;

			TargetCompoundRowId targetCompoundRowId = rowId as TargetCompoundRowId;
			TargetQualifierRowId qualifierRowId = rowId as TargetQualifierRowId;
			if (targetCompoundRowId != null)
				command = new CmdRestoreIntegrationParameters(m_dataNavigator.PresentationState.Context, rowId.BatchId, rowId.SampleId, targetCompoundRowId.CompoundId);
			else if (qualifierRowId != null)
				command = new CmdRestoreQualifierIntegrationParameters(m_dataNavigator.PresentationState.Context, rowId.BatchId, rowId.SampleId, qualifierRowId.CompoundId, qualifierRowId.QualifierId);

			if (command != null)
				m_dataNavigator.PresentationState.ExecuteCommand(command);
		}
		#endregion

		#region Protected Methods
		/// <summary>
		/// For spectrum panes the base range is widened to include the first and last peak, then
		/// padded by 15% each side for labels: 100..500 has width 400 and becomes 40..560.
		/// </summary>
		public override PlotRange GetAutoScaleRangeX(Pane pane)
		{
			PlotRange rangeX = base.GetAutoScaleRangeX(pane);

			if (IsSpectrumPane(pane))
			{
				// make sure first and last peak are visible
				SpecData specData = ((PlotData)pane.PlotData)[0] as SpecData;
				if (specData != null)
				{
					double mz, ab;
					int peakCount = specData.PeakCount;
					if (0 < peakCount)
					{
						// check first peak
						specData.GetPeak(0, out mz, out ab);
						if (rangeX.Min > mz)
							rangeX.Min = mz;
						if (rangeX.Max < mz)
							rangeX.Max = mz;

						// check last peak
						if (1 < peakCount)
						{
							specData.GetPeak(peakCount - 1, out mz, out ab);
							if (rangeX.Min > mz)
								rangeX.Min = mz;
							if (rangeX.Max < mz)
								rangeX.Max = mz;
						}
					}
				}

				// If spectrum, horizontal padding to make room for peaklabels.
				if (rangeX.Min < rangeX.Max)
				{
					double width = rangeX.Max - rangeX.Min;
					rangeX.Min -= width * 0.15;
					rangeX.Max += width * 0.15;
				}
			}

			// A zero-width range is opened around its value, e.g. 200..200 becomes 180..220; a
			// range at 0 stays 0..0.
			if (rangeX.Min == rangeX.Max)
			{
				rangeX.Min *= 0.9;
				rangeX.Max *= 1.1;
			}

			return rangeX;
		}

		/// <summary>
		/// Builds the y range from the plot data within minX..maxX, pads 10% below, and leaves room
		/// above for the tallest peak label.
		/// </summary>
		public override PlotRange GetAutoScaleRangeY(Pane pane, double minX, double maxX)
		{
			if (pane == null)
				return base.GetAutoScaleRangeY(pane, minX, maxX);

			PlotData plotData = pane.PlotData as PlotData;

			PlotRange rangeY =
			   (null != plotData) ?
				plotData.GetYRange(minX, maxX) :
				base.GetAutoScaleRangeY(pane, minX, maxX);

            int labelHeight = 0; // in pixels
            if (IsSpectrumPane(pane))
			{
				// Spectrum abundances start at zero; the label height is measured from a sample
				// string in the control font, not from the actual labels.
				rangeY.Min = 0;

				if (rangeY.Max > rangeY.Min)
				{
					using (Graphics graphics = this.CreateGraphics())
					{
						SizeF size = graphics.MeasureString("12345", this.Font);
						labelHeight = (int)(size.Height + 0.5f);
					}
				}
			}
			else if (rangeY.Min < rangeY.Max)
			{
				// For other panes, the tallest label is taken over all peaks inside the x window
				// whose DisplayLabel returns true.
				Color color = Color.Empty;

				using (Graphics graphics = this.CreateGraphics())
				{
					PlotData plotDataSeries = pane.PlotData as PlotData;
					for (int s = 0; s < plotDataSeries.Count; s++)
					{
						IPeakData peakDataSeries = plotDataSeries;

						int peakCount = peakDataSeries.GetPeakCount(s);
						for (int i = 0; i < peakCount; i++)
						{
							double xPeak, yPeak;
							peakDataSeries.GetPeak(s, i, out xPeak, out yPeak);

							if (xPeak < minX || xPeak > maxX)
								continue;

							string label = null;
							if (peakDataSeries.DisplayLabel(s, i, ref label, ref color))
							{
								SizeF size = graphics.MeasureString(label, this.Font);
								int height = (int)(size.Height + 0.5f);

								if (labelHeight < height)
									labelHeight = height;
							}
						}
					}
				}
			}

			// Determine overall range, enough to accommodate the peak labels.
			if (rangeY.Min < rangeY.Max)
			{
				double yRange = rangeY.Max - rangeY.Min;
				// Example: 0..1000 with a 200-pixel plot area and 20-pixel labels gives Min = -100
				// and Max = -100 + 200 * 1100 / 180 ≈ 1122.2, so the top 20 pixels hold only
				// labels. Without labels, or if they are taller than the area, the top gets a
				// plain 10% pad.
				rangeY.Min -= yRange * 0.1;

				// check if the labels fit within the plot area
                if (0 < labelHeight && pane.PlotArea.Bounds.Height > labelHeight)
					rangeY.Max = rangeY.Min + (pane.PlotArea.Bounds.Height * (rangeY.Max - rangeY.Min) / (pane.PlotArea.Bounds.Height - labelHeight));
				else
					rangeY.Max += yRange * 0.1;
			}

			return rangeY;
		}

		/// <summary>
		/// Spectrum panes are kept from scrolling below zero intensity.
		/// </summary>
		public override PlotRange GetPreferredYRangeLimit(int row, int column)
		{
			PlotRange range = base.GetPreferredYRangeLimit(row, column);

			if (IsSpectrumPane(row, column))
				range.Min = 0;

			return range;
		}

		/// <summary>
		/// After the base drawing, the pane's row object in the pane manager draws its own extras;
		/// panes whose row has no entry get only the base drawing.
		/// </summary>
		protected override void OnDrawPane(DrawPaneEventArgs e)
		{
			base.OnDrawPane(e);

			Pane pane = e.Pane;
			if (0 <= pane.Row && pane.Row < m_paneManager.Count)
				m_paneManager[pane.Row].OnDrawPane(e);
		}

		/// <summary>
		/// After a box zoom, stretch or shift, each pane whose x or y range really changed has auto
		/// scaling turned off, so later data refreshes keep the user's view.
		/// </summary>
		protected override void OnZoomHistoryChanged(ZoomHistoryEventArgs e)
		{
			base.OnZoomHistoryChanged(e);

			if (m_dataNavigator != null && m_dataNavigator.PresentationState != null)
			{
				IEventManipulator manipulator = m_eventContext != null ? m_eventContext.Top : null;

				if (manipulator is BoxZoomEventManipulator || manipulator is StretchEventManipulator || manipulator is ShiftEventManipulator)
				{
					foreach (Pane pane in e.NewZoomInfo.Panes)
					{
						// only if the axis have been changed
						if (e.OldZoomInfo[pane].XRange == e.NewZoomInfo[pane].XRange
							&& e.OldZoomInfo[pane].YRange == e.NewZoomInfo[pane].YRange)
						{
							continue;
						}

						// Turn off any auto scaling
						m_paneManager.SetAutoScale(pane, ChromSpecAutoScaleType.None);
					}
				}
			}
		}

		/// <summary>
		/// Out-of-range row or column indices count as not a spectrum pane instead of indexing the
		/// grid.
		/// </summary>
		private bool IsSpectrumPane(int row, int column)
		{
			Pane pane = (0 <= row && row < this.Panes.RowCount && 0 <= column && column < this.Panes.ColumnCount) ? this.Panes[row, column] : null;
			if (pane == null)
				return false;

			return IsSpectrumPane(pane);
		}

		/// <summary>
		/// A pane counts as a spectrum pane when its first series is spectrum data.
		/// </summary>
		static internal bool IsSpectrumPane(Pane pane)
		{
			if (pane == null)
				return false;

			if (pane.PlotData is PlotData)
			{
				PlotData plotData = (PlotData)pane.PlotData;
				return 0 < plotData.Count && plotData[0] is ChromSpecData.SpecData;
			}

			return false;
		}
        #endregion
        
		#region Private Methods
		
        /// <summary>
        /// Skipped while the parent is hidden. Pane ranges are stored before the refresh; manual
        /// integration is left when no batch is loaded and otherwise the panes are laid out again
        /// before the data update.
        /// </summary>
        internal void UpdatePanes()
		{
			if (Parent != null && !Parent.Visible)
				return;

			m_paneManager.StorePaneRanges();
			if (ManualIntegrationMode)
			{
				if (!m_dataNavigator.PresentationState.HasBatch)
					ManualIntegrationMode = false;
				else
					m_paneManager.LayoutPanes();
			}

			m_paneManager.UpdateData();
		}


		#region Event Handlers

		/// <summary>
		/// Only traces entry and exit; a compound key change does no further work here.
		/// </summary>
		private void OnCompoundKeyChange(object sender, EventArgs e)
		{
			Trace.WriteLineIf(QuantApp.TraceSwitchPresentationState.TraceInfo, "Enter - OnCompoundKeyChange", CatEnter);
			Trace.WriteLineIf(QuantApp.TraceSwitchPresentationState.TraceInfo, "Finish - OnCompoundKeyChange", CatFinish);
		}

		private void OnAnalysisStart(object sender, AnalysisEventArgs e)
		{
			// needed after acquiring a sample, to switch the background color from green to default
			this.Invalidate();
		}

		private void OnNavigateChange(object sender, EventArgs e)
		{
			Trace.WriteLineIf(QuantApp.TraceSwitchPresentationState.TraceInfo, "Enter - OnNavigateChange", CatEnter);

			UpdatePanes();

			Trace.WriteLineIf(QuantApp.TraceSwitchPresentationState.TraceInfo, "Finish - OnNavigateChange", CatFinish);
		}

		/// <summary>
		/// Manual integration is left first, then the data is refreshed in editing mode before the
		/// handler for navigation inside the method editor is attached.
		/// </summary>
		private void OnMethodEditingStarted(object sender, EventArgs e)
		{
			ManualIntegrationMode = false;

			m_editingMethod = true;
			m_paneManager.UpdateData();

			m_dataNavigator.PresentationState.EditMethodState.NavigationChange += OnEditMethodStateNavigationChange;
		}

		/// <summary>
		/// Detaches the edit-navigation handler and clears the flag, so Dispose will not try to
		/// detach it again.
		/// </summary>
		private void OnMethodEditingEnding(object sender, EventArgs e)
		{
			ManualIntegrationMode = false;

			m_editingMethod = false;

			m_dataNavigator.PresentationState.EditMethodState.NavigationChange -= OnEditMethodStateNavigationChange;
		}

		/// <summary>
		/// Leaves manual integration so its manipulator is not left on the stack once the batch
		/// closes.
		/// </summary>
		private void OnBatchFileClosing(object sender, EventArgs e)
		{
			ManualIntegrationMode = false;
		}

		/// <summary>
		/// Refreshes for navigation inside the method editor, except while the parent is hidden or
		/// a command is running.
		/// </summary>
		private void OnEditMethodStateNavigationChange(object sender, EventArgs e)
		{
			if (Parent != null && !Parent.Visible)
				return;

			if (!m_suppressUpdateData)
				m_paneManager.UpdateData();
		}

		/// <summary>
		/// Holds back method-edit refreshes until the matching command end clears the flag.
		/// </summary>
		private void OnCommandStart(object sender, CommandEventArgs e)
		{
			m_suppressUpdateData = true;

			// 055491 - needed as empty datagrid has white background
			this.Invalidate();
		}

		/// <summary>
		/// Opening a batch table only clears the hold; any other command refreshes through
		/// _OnCommandEnd. Invoke runs that call synchronously on the control's thread, with null
		/// sender and event arguments.
		/// </summary>
		private void OnCommandEnd(object sender, CommandEventArgs e)
		{
			// Opening a batch table refreshes nothing here, but ends the hold set at OnCommandStart.
			if (e.Command is CmdOpenBatchTable)
			{
				m_suppressUpdateData = false;
				return;
			}

			EventHandler method = new EventHandler(_OnCommandEnd);
			this.Invoke(method, new object[2]);
		}

		/// <summary>
		/// The flag is cleared before UpdateData, so a failing refresh does not leave refreshes
		/// held back. Command exceptions are only traced; any other exception is traced and handed
		/// to ExceptionAbort.
		/// </summary>
		private void _OnCommandEnd(object sender, EventArgs e)
		{
			try
			{
				m_suppressUpdateData = false;
				m_paneManager.UpdateData();
			}
			catch (ApplicationCommandException ex)
			{
				Trace.WriteLineIf(QuantApp.TraceSwitchPresentationState.TraceError, ex, CatError);
			}
			catch (Exception ex)
			{
				Trace.WriteLineIf(QuantApp.TraceSwitchPresentationState.TraceError, ex, CatError);
				m_dataNavigator.PresentationState.ExceptionAbort(ex);
			}
		}

		/// <summary>
		/// Shows the toolbar manager's plot context menu tool when a manager is set and the tool is
		/// a popup menu.
		/// </summary>
		protected override void OnDisplayContextMenu(EventArgs e)
		{
			base.OnDisplayContextMenu(e);

			if (m_toolbarsManager != null)
			{
				IPopupMenuToolState popup = m_toolbarsManager.GetTool("ContextMenu.ChromSpecPlot") as IPopupMenuToolState;
				if (popup != null)
					popup.ShowPopupMenu();
			}
		}

        /// <summary>
        /// Colors are reapplied before the panes update, so rebuilt panes pick up the new settings,
        /// and then the control repaints.
        /// </summary>
        private void PresentationState_GraphicsSettingsChanged(object sender, EventArgs e)
        {
            InitConfiguration();
            UpdatePanes();
            this.Invalidate();
        }
		#endregion Event Handlers

		#region TempPane

		/// <summary>
		/// Switches the control into a single-pane offscreen state and back. The constructor saves
		/// the pane grid, size, panes per page and colors, then installs one fresh pane at the
		/// target size on white; Dispose puts all of it back. It must always be disposed, as the
		/// using blocks do, or the control stays in the one-pane state.
		/// </summary>
		private class TempPane : IDisposable
		{
			private Pane m_pane;

			private QuantChromSpecControl m_control;

			private Color m_backColor;
			private Color m_foreColor;

			private int m_rows;
			private int m_cols;
			private short m_rpp;
			private short m_cpp;
			private Size m_size;
			private Pane[,] m_panes;

			internal TempPane(QuantChromSpecControl control, Size size)
			{
				m_control = control;

				m_backColor = m_control.BackColor;
				m_foreColor = m_control.ForeColor;

				m_rows = m_control.Panes.RowCount;
				m_cols = m_control.Panes.ColumnCount;
				m_rpp = m_control.NumRowsPerPage;
				m_cpp = m_control.NumColumnsPerPage;
				m_size = m_control.Size;

				// The existing panes are copied out so Dispose can put the same instances back
				// into the grid.
				m_panes = new Pane[m_rows, m_cols];
				for (int row = 0; row < m_rows; row++)
				{
					for (int col = 0; col < m_cols; col++)
					{
						m_panes[row, col] = m_control.Panes[row, col];
					}
				}

				m_control.Panes.SetDimension(0, 0, false, false);
				m_control.Panes.SetDimension(1, 1, false, false);

				m_pane = m_control.Panes.CreateNew();
				m_control.Panes[0, 0] = m_pane;

				PaneRowBase.InitPane(m_pane);

				// The control takes the target rectangle's size so the pane is laid out at the
				// size it is drawn at.
				m_control.Size = size;
				m_control.NumRowsPerPage = 1;
				m_control.NumColumnsPerPage = 1;

				m_control.BackColor = Color.White;
				m_control.ForeColor = QuantChromSpecControl.DefaultPrintForeColor;
			}

			/// <summary>
			/// The saved grid, size, page counts and colors are restored before the temporary pane
			/// is disposed.
			/// </summary>
			public void Dispose()
			{
				m_control.Panes.SetDimension(m_rows, m_cols, false, false);
				for (int row = 0; row < m_rows; row++)
				{
					for (int col = 0; col < m_cols; col++)
					{
						m_control.Panes[row, col] = m_panes[row, col];
					}
				}

				m_control.Size = m_size;
				m_control.NumRowsPerPage = m_rpp;
				m_control.NumColumnsPerPage = m_cpp;

				m_control.BackColor = m_backColor;
				m_control.ForeColor = m_foreColor;

				m_pane.Dispose();
				GC.SuppressFinalize(this);
			}

			internal Pane Pane { get { return m_pane; } }
		}
		#endregion TempPane
		#endregion
	}
}
