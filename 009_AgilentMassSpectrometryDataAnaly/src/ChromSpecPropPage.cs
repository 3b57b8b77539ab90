/*
 * Edits how a chromatogram/spectrum control is displayed, as a page behind the IPropertyPage
 * interface. Background, foreground and gridline colors go to the static ChromSpecConfiguration;
 * every other setting goes to the control's Properties object. On the first SetActive, Initialize
 * copies the current values into combo boxes, check boxes and private fields. Edits made in the
 * page or its modal dialogs set m_dirty and raise PageChanged, and Apply writes everything back
 * and refreshes the control. Dialog-edited values live only in fields until Apply, and m_changing
 * stops the change handlers from firing while the page sets its own controls.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Configuration;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Controls2;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Dialogs;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Properties;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
  {
  #region Class ChromSpecPropPage

  /// <summary>
  /// The host reaches the page through IPropertyPage: it gets the page as a Control, drives it with
  /// SetActive, DoDefault and Apply, and hears of edits through PageChanged.
  /// </summary>
  public sealed class ChromSpecPropPage : UserControl, IPropertyPage
    {
    #region Constants

    /// <summary>
    /// Key under which PageChanged handlers are stored in the component's Events list; the
    /// add/remove accessors and OnPageChanged all use this one constant, so they find the same
    /// entry.
    /// </summary>
    private const string EvtPageChanged = "PageChanged";

    #endregion

    #region Constructors and Disposer

    /// <summary>
    /// Only builds the child controls and stores the target control; its Properties are not read
    /// until the first SetActive calls Initialize.
    /// </summary>
    public ChromSpecPropPage(QuantChromSpecControl control)
      {
      InitializeComponent();

      m_control = control;
      }

    /// <summary>
    /// Disposes the designer container only on an explicit Dispose; the base class then disposes
    /// the child controls.
    /// </summary>
    protected override void Dispose(bool disposing)
      {
      if (disposing && components != null)
        {
        components.Dispose();
        }
      base.Dispose(disposing);
      }

    #endregion

    #region Methods

    /// <summary>
    /// Fills every control and pending field from the current settings. It runs once, because
    /// SetActive checks m_initialized, so the Items.AddRange calls below never add duplicates.
    /// </summary>
    private void Initialize()
      {
      ChromSpecProperties props = m_control.Properties;

      // Setting SelectedIndex or Checked below fires the change handlers, and this flag makes them
      // return early, so loading values neither marks the page dirty nor raises PageChanged.
      m_changing = true;

      // Initialize comboboxes.
      ColorComboBoxItem[] standardColors = ColorComboBoxItem.GetStandardColorItems();
      // Background color.
      List<ColorComboBoxItem> items = new List<ColorComboBoxItem>();
      // The first entry of each color list is a special item; for the background it is "Automatic"
      // mapped to SystemColors.Window. The same list is reused below, with only items[0] swapped
      // per combo box.
      items.Add(new ColorComboBoxItem(SystemColors.Window, Resources.Label_Automatic));
      items.AddRange(standardColors);
      // ToArray copies the list into a new array, so later replacing items[0] does not change the
      // array already given to this combo box.
      m_comboBoxBackgroundColor.Initialize(items.ToArray());
      m_comboBoxBackgroundColor.SetSelectedColor(ChromSpecConfiguration.BackColor);
      // Foreground color.
      items[0] = new ColorComboBoxItem(SystemColors.WindowText, Resources.Label_Automatic);
      m_comboBoxForegroundColor.Initialize(items.ToArray());
      m_comboBoxForegroundColor.SetSelectedColor(ChromSpecConfiguration.ForeColor);
      // Gridlines color.
      items[0] = new ColorComboBoxItem(Color.Empty, Resources.Label_NoDisplay);
      m_comboBoxGridlinesColor.Initialize(items.ToArray());
      // A hidden grid is shown by selecting the Color.Empty "No display" entry, not by a separate
      // check box.
      m_comboBoxGridlinesColor.SetSelectedColor(ChromSpecConfiguration.GridlinesVisible ? ChromSpecConfiguration.GridlinesColor : Color.Empty);
      // Time Segment border color.
      items[0] = new ColorComboBoxItem(Color.Empty, Resources.Label_NoDisplay);
      m_comboBoxTimeSegment.Initialize(items.ToArray());
      m_comboBoxTimeSegment.SetSelectedColor(
          props.ShowTimeSegmentBorder ? props.TimeSegmentBorderColor : Color.Empty);

      // Baselines.
      m_checkBoxBaselines.Checked = props.ShowBaselines;
      m_checkBoxBaselineCalcPoints.Checked = props.ShowBaseRegions;

      // Peak fill.
      m_comboBoxPeakFill.Items.AddRange(new object[]
          {
          new PeakFillComboBoxItem(0, Resources.Label_NoFill),
          new PeakFillComboBoxItem(64, Resources.Label_Transparent75),
          new PeakFillComboBoxItem(128, Resources.Label_Transparent50),
          new PeakFillComboBoxItem(192, Resources.Label_Transparent25),
          new PeakFillComboBoxItem(255, Resources.Label_Solid)
          });
      // FillPeaks false is passed as transparency 0, which SetPeakFill maps to the "No fill" item.
      // For example, FillPeaks true with transparency 128 selects index 2, the 50% transparent
      // item.
      SetPeakFill(m_comboBoxPeakFill, props.FillPeaks ? props.FillPeaksTransparency : 0);
      // Peak fill colors.
      m_fillPeakAccepted = props.PrimaryPeakAcceptedFillColor;
      // These colors have no control on the page; they are edited only through the peak colors
      // dialog and kept here until Apply.
      m_fillPeakInspected = props.PrimaryPeakInspectFillColor;
      m_fillPeakRejected = props.PrimaryPeakRejectedFillColor;
      m_fillPeakManualIntegrated = props.PrimaryPeakManualIntegratedColor;
      m_fillPeakAlternate = props.AlternatePeakFillColor;

      // Peak info.
      m_peakLabelTypes = props.ChromatogramPeakLabelTypes;
      // The label types, caption and units flags are edited only through the peak labels dialog.
      m_showPeakLabelNames = props.ChromatogramPeakLabelCaption;
      m_showPeakLabelUnits = props.ChromatogramPeakLabelUnits;

      // Reference retention time.
      m_showReferenceRetentionTime = props.ShowReferenceRetentionTime;
      // Color and dash style feed both the LineStyleDialog and the preview drawn by
      // LabelReferenceRT_Paint.
      m_referenceRetentionTimeColor = props.ReferenceRetentionTimeColor;
      m_referenceRetentionTimeDashStyle = props.ReferenceRetentionTimeDashStyle;
      // Recognition window.
      m_showReferenceWindow = props.ShowReferenceWindow;
      // Same scheme as the reference retention time, shown in m_labelRecognitionWindow.
      m_referenceWindowColor = props.ReferenceWindowColor;
      m_referenceWindowDashStyle = props.ReferenceWindowDashStyle;

      // Normalize.
      m_checkBoxNormalize.Checked = props.NormalizeQualifiers;
      // Show annotations.
      m_checkBoxAnnotations.Checked = props.ShowQualifierAnnotations;
      // Qualifier colors.
      m_qualifierColors = props.QualifierColors;

      // Uncertainty band.
      m_comboBoxUncertaintyBand.Items.AddRange(new object[]
          {
          new UncertaintyBandComboBoxItem(null),
          new UncertaintyBandComboBoxItem(DashStyle.Solid),
          new UncertaintyBandComboBoxItem(DashStyle.Dot),
          new UncertaintyBandComboBoxItem(DashStyle.Dash),
          new UncertaintyBandComboBoxItem(DashStyle.DashDot),
          new UncertaintyBandComboBoxItem(DashStyle.DashDotDot)
          });
      // A hidden band is passed as null, which selects the first item, drawn as "No display".
      SetUncertaintyBand(props.ShowUncertaintyBand ? props.UncertaintyBandDashStyle : (DashStyle?)null);
      // Out of limit qualifiers.
      m_comboBoxOutofLimit.Items.AddRange(new object[]
          {
          new PeakFillComboBoxItem(0, Resources.Label_NoFill),
          new PeakFillComboBoxItem(64, Resources.Label_Transparent75),
          new PeakFillComboBoxItem(128, Resources.Label_Transparent50),
          new PeakFillComboBoxItem(192, Resources.Label_Transparent25),
          new PeakFillComboBoxItem(255, Resources.Label_Solid)
          });
      // The stored transparency is used as-is. A value that matches none of the five items, such
      // as 100, selects "No fill".
      SetPeakFill(m_comboBoxOutofLimit, props.OutofLimitQualifiersTransparency);

      // Purity colors.
      m_checkBoxPurity.Checked = props.ShowDeconvolutedComponents;
      // Replaced as a whole when the purity colors dialog returns OK.
      m_purityColors = props.DeconvolutedComponentColors;

      // Precursor.
      m_precursorColor = props.PrecursorColor;
      // Size and fill are edited only through the precursor marker dialog.
      m_precursorSize = props.PrecursorSize;
      m_precursorFill = props.PrecursorFill;
      
      // The flag is cleared only after every control is set, and m_initialized is set last so that
      // a later SetActive skips this method.
      m_changing = false;
      m_initialized = true;
      }

    #endregion

    #region Interface Implementations

    #region IPropertyPage Members

    /// <summary>
    /// Writes the page's state back. Combo and check box values are read live, and dialog-edited
    /// values come from the pending fields. It then refreshes the control and clears the dirty
    /// flag.
    /// </summary>
    void IPropertyPage.Apply()
      {
      ChromSpecProperties props = m_control.Properties;

      // Background color.
      Color? color = m_comboBoxBackgroundColor.SelectedColor;
      // With no selection, the colors fall back to the system window and text colors, the same
      // values the "Automatic" items carry.
      ChromSpecConfiguration.BackColor = color.HasValue ? color.Value : SystemColors.Window;
      // Foreground color.
      color = m_comboBoxForegroundColor.SelectedColor;
      ChromSpecConfiguration.ForeColor = color.HasValue ? color.Value : SystemColors.WindowText;
      // Gridlines color.
      color = m_comboBoxGridlinesColor.SelectedColor;
      // No selection or the Color.Empty item hides the gridlines and leaves the previously stored
      // GridlinesColor unchanged.
      if (!color.HasValue || Color.Empty == color.Value)
        {
        ChromSpecConfiguration.GridlinesVisible = false;
        }
      else
        {
        ChromSpecConfiguration.GridlinesVisible = true;
        ChromSpecConfiguration.GridlinesColor = color.Value;
        }
      // Time Segment border color.
      color = m_comboBoxTimeSegment.SelectedColor;
      // Same rule as the gridlines: Empty means hide the border and keep the old border color.
      if (!color.HasValue || Color.Empty == color.Value)
        {
        props.ShowTimeSegmentBorder = false;
        }
      else
        {
        props.ShowTimeSegmentBorder = true;
        props.TimeSegmentBorderColor = color.Value;
        }

      // Baselines.
      props.ShowBaselines = m_checkBoxBaselines.Checked;
      props.ShowBaseRegions = m_checkBoxBaselineCalcPoints.Checked;

      // Peak fill.
      PeakFillComboBoxItem item = m_comboBoxPeakFill.SelectedItem as PeakFillComboBoxItem;
      // With no item, or the "No fill" item (0), FillPeaks becomes false and FillPeaksTransparency
      // keeps its old value.
      if (null != item && 0 != item.Transparency)
        {
        props.FillPeaks = true;
        props.FillPeaksTransparency = item.Transparency;
        }
      else
        {
        props.FillPeaks = false;
        }
      // Peak fill colors.
      props.PrimaryPeakAcceptedFillColor = m_fillPeakAccepted;
      props.PrimaryPeakInspectFillColor = m_fillPeakInspected;
      props.PrimaryPeakRejectedFillColor = m_fillPeakRejected;
      props.PrimaryPeakManualIntegratedColor = m_fillPeakManualIntegrated;
      props.AlternatePeakFillColor = m_fillPeakAlternate;

      // Peak Info.
      props.ChromatogramPeakLabelTypes = m_peakLabelTypes;
      props.ChromatogramPeakLabelCaption = m_showPeakLabelNames;
      props.ChromatogramPeakLabelUnits = m_showPeakLabelUnits;

      // Reference retention time.
      props.ShowReferenceRetentionTime = m_showReferenceRetentionTime;
      props.ReferenceRetentionTimeColor = m_referenceRetentionTimeColor;
      props.ReferenceRetentionTimeDashStyle = m_referenceRetentionTimeDashStyle;
      // Recognition window.
      props.ShowReferenceWindow = m_showReferenceWindow;
      props.ReferenceWindowColor = m_referenceWindowColor;
      props.ReferenceWindowDashStyle = m_referenceWindowDashStyle;

      // Normalize.
      props.NormalizeQualifiers = m_checkBoxNormalize.Checked;
      // Show annotations.
      props.ShowQualifierAnnotations = m_checkBoxAnnotations.Checked;
      // Qualifier colors.
      props.QualifierColors = m_qualifierColors;

      // Uncertainty band.
      UncertaintyBandComboBoxItem dashItem = m_comboBoxUncertaintyBand.SelectedItem as UncertaintyBandComboBoxItem;
      // The null-dash "No display" item, or no selection, turns the band off and leaves the old
      // dash style in place.
      if (null != dashItem && dashItem.DashStyle.HasValue)
        {
        props.ShowUncertaintyBand = true;
        props.UncertaintyBandDashStyle = dashItem.DashStyle.Value;
        }
      else
        {
        props.ShowUncertaintyBand = false;
        }
      // Out of limit qualifiers.
      item = m_comboBoxOutofLimit.SelectedItem as PeakFillComboBoxItem;
      // Unlike peak fill, this has no separate show flag: 0 is stored as the transparency itself.
      props.OutofLimitQualifiersTransparency = item == null ? 0 : item.Transparency;

      // Purity colors.
      props.ShowDeconvolutedComponents = m_checkBoxPurity.Checked;
      props.DeconvolutedComponentColors = m_purityColors;

      // Precursor.
      props.PrecursorColor = m_precursorColor;
      props.PrecursorSize = m_precursorSize;
      props.PrecursorFill = m_precursorFill;

      // Runs only after every property is written, so the control rebuilds its configuration and
      // panes from the new values before it repaints.
      m_control.InitConfiguration();
      m_control.UpdatePanes();
      m_control.Invalidate();

      // A later IsDirty reports false until another edit or DoDefault.
      m_dirty = false;
      }

    /// <summary>
    /// The page is itself the control the host embeds.
    /// </summary>
    Control IPropertyPage.Control
      {
      get { return this; }
      }

    /// <summary>
    /// Loads default values into the controls and pending fields without touching the configuration
    /// or Properties; Apply must still be called to use them.
    /// </summary>
    void IPropertyPage.DoDefault()
      {
      // Suppresses the change handlers, so PageChanged is not raised here; the host sees the
      // change only through IsDirty.
      m_changing = true;

      // The four color defaults come from UIConfiguration, while all other defaults come from
      // ChromSpecConfiguration.
      m_comboBoxBackgroundColor.SetSelectedColor(UIConfiguration.GraphicsDefaultBackColor);
      m_comboBoxForegroundColor.SetSelectedColor(UIConfiguration.GraphicsDefaultForeColor);
      m_comboBoxGridlinesColor.SetSelectedColor(UIConfiguration.GraphicsDefaultGridlinesVisible ? UIConfiguration.GraphicsDefaultGridlinesColor : Color.Empty);
      m_comboBoxTimeSegment.SetSelectedColor(UIConfiguration.GraphicsDefaultShowTimeSegmentBorder ? UIConfiguration.GraphicsDefaultTimeSegmentBorderColor : Color.Empty);

      m_checkBoxBaselines.Checked = ChromSpecConfiguration.DefaultShowBaselines;
      m_checkBoxBaselineCalcPoints.Checked = ChromSpecConfiguration.DefaultShowBaselineCalculationPoints;

      SetPeakFill(m_comboBoxPeakFill, ChromSpecConfiguration.DefaultFillPeaksTransparency);
      m_fillPeakAccepted = ChromSpecConfiguration.DefaultPrimaryPeakAcceptedFillColor;
      m_fillPeakInspected = ChromSpecConfiguration.DefaultPrimaryPeakInspectFillColor;
      m_fillPeakRejected = ChromSpecConfiguration.DefaultPrimaryPeakRejectedFillColor;
      m_fillPeakManualIntegrated = ChromSpecConfiguration.DefaultPrimaryPeakManualIntegratedFillColor;
      m_fillPeakAlternate = ChromSpecConfiguration.DefaultAlternatePeakFillColor;

      // A method call rather than a property, so the page gets a label array to keep as its
      // pending value.
      m_peakLabelTypes = ChromSpecConfiguration.GetDefaultChromatogramPeakLabels();
      m_showPeakLabelNames = ChromSpecConfiguration.DefaultShowChromatogramPeakLabelCaption;
      m_showPeakLabelUnits = ChromSpecConfiguration.DefaultShowChromatogramPeakLabelUnits;

      m_showReferenceRetentionTime = ChromSpecConfiguration.DefaultShowReferenceRetentionTime;
      m_referenceRetentionTimeColor = ChromSpecConfiguration.DefaultReferenceRetentionTimeColor;
      m_referenceRetentionTimeDashStyle = ChromSpecConfiguration.DefaultReferenceRetentionTimeDashStyle;
      m_showReferenceWindow = ChromSpecConfiguration.DefaultShowReferenceWindow;
      m_referenceWindowColor = ChromSpecConfiguration.DefaultReferenceWindowColor;
      m_referenceWindowDashStyle = ChromSpecConfiguration.DefaultReferenceWindowDashStyle;

      m_checkBoxNormalize.Checked = ChromSpecConfiguration.DefaultNormalizeQualifiers;
      m_checkBoxAnnotations.Checked = ChromSpecConfiguration.DefaultShowQualifierAnnotations;
      m_qualifierColors = ChromSpecConfiguration.DefaultQualifierColors;
      SetUncertaintyBand(ChromSpecConfiguration.DefaultShowUncertaintyBand ? ChromSpecConfiguration.DefaultUncertaintyBandDashStyle : (DashStyle?)null);
      SetPeakFill(m_comboBoxOutofLimit, ChromSpecConfiguration.DefaultOutOfLimitQualifiersTransparency);

      m_checkBoxPurity.Checked = ChromSpecConfiguration.DefaultShowDeconvolutedComponents;
      m_purityColors = ChromSpecConfiguration.DefaultDeconvolutedComponentColors;

      m_precursorColor = ChromSpecConfiguration.DefaultPrecursorColor;
      m_precursorSize = ChromSpecConfiguration.DefaultPrecursorSize;
      m_precursorFill = ChromSpecConfiguration.DefaultPrecursorFill;

      // The previews read the pending fields when painted, so they are invalidated to show the
      // default line styles.
      m_labelReferenceRT.Invalidate();
      m_labelRecognitionWindow.Invalidate();

      m_changing = false;
      // Marked dirty even if the defaults equal the current settings.
      m_dirty = true;
      }

    /// <summary>
    /// The name is fixed from resources; the setter ignores any assigned value.
    /// </summary>
    string IPropertyPage.DisplayName
      {
      get { return Resources.Title_PropPage; }
      set { }
      }

    bool IPropertyPage.IsDirty
      {
      get { return m_dirty; }
      }

    /// <summary>
    /// Initializes only on the first activation; later activations keep unapplied edits.
    /// </summary>
    void IPropertyPage.SetActive()
      {
      if (m_initialized) return;
      Initialize();
      }

    /// <summary>
    /// Handlers are stored in the component's Events list under EvtPageChanged instead of a
    /// delegate field.
    /// </summary>
    event EventHandler IPropertyPage.PageChanged
      {
      add { Events.AddHandler(EvtPageChanged, value); }
      remove { Events.RemoveHandler(EvtPageChanged, value); }
      }

    #endregion

    #endregion

    #region Events

    /// <summary>
    /// Looks up the combined delegate under the key and invokes it late-bound with (this, e), which
    /// calls each subscribed handler in turn; with no subscribers nothing happens.
    /// </summary>
    private void OnPageChanged(EventArgs e)
      {
      Delegate eventDelegate = Events[EvtPageChanged];
      // Call delegate.
      if (eventDelegate != null)
        eventDelegate.DynamicInvoke(new object[] { this, e });
      }

    /// <summary>
    /// Shared by all combo boxes; the sender is not needed because Apply reads every combo box
    /// anyway.
    /// </summary>
    private void ComboBox_SelectedIndexChanged(object sender, EventArgs e)
      {
      if (m_changing) return;

      m_dirty = true;
      OnPageChanged(EventArgs.Empty);
      }

    /// <summary>
    /// Shared by all check boxes, with the same m_changing guard as the combo box handler.
    /// </summary>
    private void CheckBox_CheckedChanged(object sender, EventArgs e)
      {
      if (m_changing) return;

      m_dirty = true;
      OnPageChanged(EventArgs.Empty);
      }

    #endregion

    #region Private Methods

    /// <summary>
    /// Maps a transparency to an index, which relies on the five items being added in the same
    /// order in Initialize. For example, 192 gives index 3 (25% transparent), and 0 or any unlisted
    /// value gives index 0 (no fill).
    /// </summary>
    private static void SetPeakFill(ComboBox cb, int transparency)
      {
      switch (transparency)
        {
        case 64: cb.SelectedIndex = 1; break; // 75% transparent
        case 128: cb.SelectedIndex = 2; break; // 50% transparent
        case 192: cb.SelectedIndex = 3; break; // 25% transparent
        case 255: cb.SelectedIndex = 4; break; // Solid
        default: cb.SelectedIndex = 0; break; // No fill
        }
      }

    /// <summary>
    /// Linear search for the item whose dash style equals the argument. Two nulls match, and a null
    /// never matches a value, so null selects the "No display" item. If nothing matches, the
    /// current selection stays as it is.
    /// </summary>
    private void SetUncertaintyBand(DashStyle? dash)
      {
      for (int i = 0; i<m_comboBoxUncertaintyBand.Items.Count; i++)
        {
        UncertaintyBandComboBoxItem item = m_comboBoxUncertaintyBand.Items[i] as UncertaintyBandComboBoxItem;
        if (null != item)
          {
          DashStyle? itemDash = item.DashStyle;
          // Lifted == on DashStyle? is already true when both are null or both hold the same
          // value. For example, DashStyle.Dash matches index 3.
          if (itemDash == dash ||
              itemDash.GetValueOrDefault() == dash.GetValueOrDefault() && itemDash.HasValue == dash.HasValue)
            {
            m_comboBoxUncertaintyBand.SelectedIndex = i;
            return;
            }
          }
        }
      }

    /// <summary>
    /// The dialog gets copies of the five pending colors. Only OK copies them back and marks the
    /// page dirty; Cancel leaves the fields and the dirty flag untouched.
    /// </summary>
    private void ButtonFillColors_Click(object sender, EventArgs e)
      {
      using (PeakColorsDialog dlg = new PeakColorsDialog())
        {
        // Initialize the dialog.
        dlg.Accepted = m_fillPeakAccepted;
        dlg.Inspected = m_fillPeakInspected;
        dlg.Rejected = m_fillPeakRejected;
        dlg.ManualIntegrated = m_fillPeakManualIntegrated;
        dlg.Alternate = m_fillPeakAlternate;

        // Show dialog.
        if (DialogResult.OK == dlg.ShowDialog(this))
          {
          m_fillPeakAccepted = dlg.Accepted;
          m_fillPeakInspected = dlg.Inspected;
          m_fillPeakRejected = dlg.Rejected;
          m_fillPeakManualIntegrated = dlg.ManualIntegrated;
          m_fillPeakAlternate = dlg.Alternate;

          m_dirty = true;
          OnPageChanged(EventArgs.Empty);
          }
        }
      }

    /// <summary>
    /// The label choices depend on the instrument type taken from the control's DataNavigator
    /// presentation state, so the control must have that navigator when the button is clicked.
    /// </summary>
    private void ButtonPeakLabels_Click(object sender, EventArgs e)
      {
      using (PeakLabelsDialog dlg = new PeakLabelsDialog())
        {
        // Initialize the dialog.
        dlg.PeakLabelsControl.Initialize(m_control.DataNavigator.PresentationState.InstrumentType,
            m_peakLabelTypes, m_showPeakLabelNames, m_showPeakLabelUnits);

        // Show dialog.
        if (DialogResult.OK == dlg.ShowDialog(this))
          {
          m_peakLabelTypes = dlg.PeakLabelsControl.GetPeakLabelTypes();
          m_showPeakLabelNames = dlg.PeakLabelsControl.ShowLabelNames;
          m_showPeakLabelUnits = dlg.PeakLabelsControl.ShowUnits;

          m_dirty = true;
          OnPageChanged(EventArgs.Empty);
          }
        }
      }

    /// <summary>
    /// The dialog receives the configured defaults in its constructor and the current pending
    /// values through its properties. After OK, the preview label is invalidated so that its Paint
    /// handler draws the new style.
    /// </summary>
    private void ButtonReferenceRT_Click(object sender, EventArgs e)
      {
      using (LineStyleDialog dlg = new LineStyleDialog(
          ChromSpecConfiguration.DefaultShowReferenceRetentionTime,
          ChromSpecConfiguration.DefaultReferenceRetentionTimeColor, ChromSpecConfiguration.DefaultReferenceRetentionTimeDashStyle))
        {
        dlg.Text = Resources.Title_ReferenceRT;
        dlg.CheckBoxShowLineText = Resources.Label_ShowReferenceRT;
        // Initialize the dialog.
        dlg.ShowLine = m_showReferenceRetentionTime;
        dlg.Color = m_referenceRetentionTimeColor;
        dlg.DashStyle = m_referenceRetentionTimeDashStyle;

        // Show dialog.
        if (DialogResult.OK == dlg.ShowDialog(this))
          {
          m_showReferenceRetentionTime = dlg.ShowLine;
          m_referenceRetentionTimeColor = dlg.Color;
          m_referenceRetentionTimeDashStyle = dlg.DashStyle;
          m_labelReferenceRT.Invalidate();

          m_dirty = true;
          OnPageChanged(EventArgs.Empty);
          }
        }
      }

    /// <summary>
    /// Same flow as the reference retention time button, applied to the recognition window fields
    /// and preview label.
    /// </summary>
    private void ButtonRecognitionWindow_Click(object sender, EventArgs e)
      {
      using (LineStyleDialog dlg = new LineStyleDialog(
          ChromSpecConfiguration.DefaultShowReferenceWindow,
          ChromSpecConfiguration.DefaultReferenceWindowColor, ChromSpecConfiguration.DefaultReferenceWindowDashStyle))
        {
        dlg.Text = Resources.Title_ReferenceWindow;
        dlg.CheckBoxShowLineText = Resources.Label_ShowRecognitionWindow;
        // Initialize the dialog.
        dlg.ShowLine = m_showReferenceWindow;
        dlg.Color = m_referenceWindowColor;
        dlg.DashStyle = m_referenceWindowDashStyle;

        // Show dialog.
        if (DialogResult.OK == dlg.ShowDialog(this))
          {
          m_showReferenceWindow = dlg.ShowLine;
          m_referenceWindowColor = dlg.Color;
          m_referenceWindowDashStyle = dlg.DashStyle;
          m_labelRecognitionWindow.Invalidate();

          m_dirty = true;
          OnPageChanged(EventArgs.Empty);
          }
        }
      }

    /// <summary>
    /// Draws the preview from the pending fields: a horizontal line inset 3 pixels from each side,
    /// or the "No display" text when the line is hidden. For a client rectangle with top 0 and
    /// height 20, the line runs at y = 10.
    /// </summary>
    private void LabelReferenceRT_Paint(object sender, PaintEventArgs e)
      {
      Control control = (Control) sender;
      Rectangle rect = control.ClientRectangle;
      if (m_showReferenceRetentionTime)
        {
        // Draw a line in the center.
        using (Pen pen = UIConfiguration.CreatePen(m_referenceRetentionTimeColor, m_referenceRetentionTimeDashStyle, 0f))
          {
          // Integer division puts the line at the vertical middle; an odd height rounds down, so
          // height 21 also gives y = 10.
          int y = rect.Top + rect.Height/2;
          e.Graphics.DrawLine(pen, rect.Left + 3, y, rect.Right - 3, y);
          }
        }
      else
        {
        // Draw a "No Display" message.
        using (Brush brush = new SolidBrush(control.ForeColor))
          {
          using (StringFormat format = new StringFormat())
            {
            format.Alignment = StringAlignment.Near;
            format.LineAlignment = StringAlignment.Center;
            e.Graphics.DrawString(Resources.Label_NoDisplay, control.Font, brush, rect, format);
            }
          }
        }
      }

    /// <summary>
    /// Same drawing as LabelReferenceRT_Paint, using the recognition window fields.
    /// </summary>
    private void LabelRecognitionWindow_Paint(object sender, PaintEventArgs e)
      {
      Control control = (Control)sender;
      Rectangle rect = control.ClientRectangle;
      if (m_showReferenceWindow)
        {
        // Draw a line in the center.
        using (Pen pen = UIConfiguration.CreatePen(m_referenceWindowColor, m_referenceWindowDashStyle, 0f))
          {
          int y = rect.Top + rect.Height / 2;
          e.Graphics.DrawLine(pen, rect.Left + 3, y, rect.Right - 3, y);
          }
        }
      else
        {
        // Draw a "No Display" message.
        using (Brush brush = new SolidBrush(control.ForeColor))
          {
          using (StringFormat format = new StringFormat())
            {
            format.Alignment = StringAlignment.Near;
            format.LineAlignment = StringAlignment.Center;
            e.Graphics.DrawString(Resources.Label_NoDisplay, control.Font, brush, rect, format);
            }
          }
        }
      }

    /// <summary>
    /// The dialog gets both the default list and the current list. On OK, the array it returns
    /// replaces m_qualifierColors whole.
    /// </summary>
    private void ButtonQualifierColors_Click(object sender, EventArgs e)
      {
      using (ColorListDialog dlg = new ColorListDialog())
        {
        // Initialize the dialog.
        dlg.Text = Resources.Title_QualifierColors;
        dlg.Initialize(ChromSpecConfiguration.DefaultQualifierColors, m_qualifierColors);

        // Show dialog.
        if (DialogResult.OK == dlg.ShowDialog(this))
          {
          m_qualifierColors = dlg.GetColors();

          m_dirty = true;
          OnPageChanged(EventArgs.Empty);
          }
        }
      }

    /// <summary>
    /// Same flow as the qualifier colors, for the deconvoluted component (purity) colors. The
    /// button is wired to it in InitializeComponent under the name m_buttonPurityLines.
    /// </summary>
    private void ButtonPurityColors_Click(object sender, EventArgs e)
      {
      using (ColorListDialog dlg = new ColorListDialog())
        {
        // Initialize the dialog.
        dlg.Text = Resources.Title_PurityColors;
        dlg.Initialize(ChromSpecConfiguration.DefaultDeconvolutedComponentColors, m_purityColors);

        // Show dialog.
        if (DialogResult.OK == dlg.ShowDialog(this))
          {
          m_purityColors = dlg.GetColors();

          m_dirty = true;
          OnPageChanged(EventArgs.Empty);
          }
        }
      }

    /// <summary>
    /// The dialog's Color and Size are nullable: a null result keeps the previous pending value,
    /// while Fill is always taken.
    /// </summary>
    private void ButtonPrecursor_Click(object sender, EventArgs e)
      {
      using (Dialogs.SelectedMzMarkerDialog dlg = new Dialogs.SelectedMzMarkerDialog())
        {
        // Initialize the dialog.
        dlg.Text = Resources.Title_MSMSPrecursor;
        dlg.Color = m_precursorColor;
        dlg.Size = m_precursorSize;
        dlg.Fill = m_precursorFill;

        // Show dialog.
        if (DialogResult.OK == dlg.ShowDialog(this))
          {
          if (dlg.Color.HasValue)
            m_precursorColor = dlg.Color.Value;
          if (dlg.Size.HasValue)
            m_precursorSize = dlg.Size.Value;
          m_precursorFill = dlg.Fill;

          m_dirty = true;
          OnPageChanged(EventArgs.Empty);
          }
        }
      }

    #endregion

    #region Component Designer generated code

    /// <summary>
    /// Designer layout. ApplyResources sets each control's text, position and size from the
    /// resource file, and every combo box and check box is wired to the shared change handlers,
    /// which is what makes edits mark the page dirty.
    /// </summary>
    private void InitializeComponent()
      {
      ComponentResourceManager resources = new ComponentResourceManager(typeof(ChromSpecPropPage));
      m_checkBoxBaselines = new CheckBox();
      m_checkBoxBaselineCalcPoints = new CheckBox();
      m_comboBoxPeakFill = new OwnerDrawComboBox();
      m_buttonPeakLabels = new Button();
      m_comboBoxBackgroundColor = new ColorComboBox();
      m_comboBoxForegroundColor = new ColorComboBox();
      m_comboBoxGridlinesColor = new ColorComboBox();
      m_buttonFillColors = new Button();
      m_buttonReferenceRT = new Button();
      m_buttonRecognitionWindow = new Button();
      m_labelReferenceRT = new Label();
      m_labelRecognitionWindow = new Label();
      m_comboBoxOutofLimit = new OwnerDrawComboBox();
      m_comboBoxUncertaintyBand = new OwnerDrawComboBox();
      m_buttonQualifierColors = new Button();
      m_buttonPurityLines = new Button();
      m_checkBoxPurity = new CheckBox();
      m_checkBoxAnnotations = new CheckBox();
      m_checkBoxNormalize = new CheckBox();
      m_comboBoxTimeSegment = new ColorComboBox();
      m_buttonPrecursor = new Button();
      SeparatorControl sepGeneral = new SeparatorControl();
      SeparatorControl sepChrom = new SeparatorControl();
      Label labelPeakFill = new Label();
      Label labelRefRT = new Label();
      Label labelRecWindow = new Label();
      Label labelUncertaintyBand = new Label();
      SeparatorControl sepQualifiers = new SeparatorControl();
      Label labelBgColor = new Label();
      Label labelFgColor = new Label();
      Label labelGridlines = new Label();
      Label labelOutOfLimitQualifiers = new Label();
      Label labelTimeSegment = new Label();
      SeparatorControl separatorControl1 = new SeparatorControl();
      SeparatorControl sepSpectrum = new SeparatorControl();
      SuspendLayout();
      // 
      // sepGeneral
      // 
      resources.ApplyResources(sepGeneral, "sepGeneral");
      sepGeneral.Name = "sepGeneral";
      // 
      // sepChrom
      // 
      resources.ApplyResources(sepChrom, "sepChrom");
      sepChrom.Name = "sepChrom";
      // 
      // labelPeakFill
      // 
      resources.ApplyResources(labelPeakFill, "labelPeakFill");
      labelPeakFill.Name = "labelPeakFill";
      // 
      // labelRefRT
      // 
      resources.ApplyResources(labelRefRT, "labelRefRT");
      labelRefRT.Name = "labelRefRT";
      // 
      // labelRecWindow
      // 
      resources.ApplyResources(labelRecWindow, "labelRecWindow");
      labelRecWindow.Name = "labelRecWindow";
      // 
      // labelUncertaintyBand
      // 
      resources.ApplyResources(labelUncertaintyBand, "labelUncertaintyBand");
      labelUncertaintyBand.Name = "labelUncertaintyBand";
      // 
      // sepQualifiers
      // 
      resources.ApplyResources(sepQualifiers, "sepQualifiers");
      sepQualifiers.Name = "sepQualifiers";
      // 
      // labelBgColor
      // 
      resources.ApplyResources(labelBgColor, "labelBgColor");
      labelBgColor.Name = "labelBgColor";
      // 
      // labelFgColor
      // 
      resources.ApplyResources(labelFgColor, "labelFgColor");
      labelFgColor.Name = "labelFgColor";
      // 
      // labelGridlines
      // 
      resources.ApplyResources(labelGridlines, "labelGridlines");
      labelGridlines.Name = "labelGridlines";
      // 
      // labelOutOfLimitQualifiers
      // 
      resources.ApplyResources(labelOutOfLimitQualifiers, "labelOutOfLimitQualifiers");
      labelOutOfLimitQualifiers.Name = "labelOutOfLimitQualifiers";
      // 
      // labelTimeSegment
      // 
      resources.ApplyResources(labelTimeSegment, "labelTimeSegment");
      labelTimeSegment.Name = "labelTimeSegment";
      // 
      // separatorControl1
      // 
      resources.ApplyResources(separatorControl1, "separatorControl1");
      separatorControl1.Name = "separatorControl1";
      // 
      // sepSpectrum
      // 
      resources.ApplyResources(sepSpectrum, "sepSpectrum");
      sepSpectrum.Name = "sepSpectrum";
      // 
      // m_checkBoxBaselines
      // 
      resources.ApplyResources(m_checkBoxBaselines, "m_checkBoxBaselines");
      m_checkBoxBaselines.Name = "m_checkBoxBaselines";
      m_checkBoxBaselines.UseVisualStyleBackColor = true;
      m_checkBoxBaselines.CheckedChanged += new EventHandler(CheckBox_CheckedChanged);
      // 
      // m_checkBoxBaselineCalcPoints
      // 
      resources.ApplyResources(m_checkBoxBaselineCalcPoints, "m_checkBoxBaselineCalcPoints");
      m_checkBoxBaselineCalcPoints.Name = "m_checkBoxBaselineCalcPoints";
      m_checkBoxBaselineCalcPoints.UseVisualStyleBackColor = true;
      m_checkBoxBaselineCalcPoints.CheckedChanged += new EventHandler(CheckBox_CheckedChanged);
      // 
      // m_comboBoxPeakFill
      // 
      m_comboBoxPeakFill.DrawMode = DrawMode.OwnerDrawFixed;
      m_comboBoxPeakFill.DropDownStyle = ComboBoxStyle.DropDownList;
      m_comboBoxPeakFill.FormattingEnabled = true;
      resources.ApplyResources(m_comboBoxPeakFill, "m_comboBoxPeakFill");
      m_comboBoxPeakFill.Name = "m_comboBoxPeakFill";
      m_comboBoxPeakFill.SelectedIndexChanged += new EventHandler(ComboBox_SelectedIndexChanged);
      // 
      // m_buttonPeakLabels
      // 
      resources.ApplyResources(m_buttonPeakLabels, "m_buttonPeakLabels");
      m_buttonPeakLabels.Name = "m_buttonPeakLabels";
      m_buttonPeakLabels.UseVisualStyleBackColor = true;
      m_buttonPeakLabels.Click += new EventHandler(ButtonPeakLabels_Click);
      // 
      // m_comboBoxBackgroundColor
      // 
      m_comboBoxBackgroundColor.DrawMode = DrawMode.OwnerDrawFixed;
      m_comboBoxBackgroundColor.DropDownStyle = ComboBoxStyle.DropDownList;
      m_comboBoxBackgroundColor.FormattingEnabled = true;
      resources.ApplyResources(m_comboBoxBackgroundColor, "m_comboBoxBackgroundColor");
      m_comboBoxBackgroundColor.Name = "m_comboBoxBackgroundColor";
      m_comboBoxBackgroundColor.SelectedIndexChanged += new EventHandler(ComboBox_SelectedIndexChanged);
      // 
      // m_comboBoxForegroundColor
      // 
      m_comboBoxForegroundColor.DrawMode = DrawMode.OwnerDrawFixed;
      m_comboBoxForegroundColor.DropDownStyle = ComboBoxStyle.DropDownList;
      m_comboBoxForegroundColor.FormattingEnabled = true;
      resources.ApplyResources(m_comboBoxForegroundColor, "m_comboBoxForegroundColor");
      m_comboBoxForegroundColor.Name = "m_comboBoxForegroundColor";
      m_comboBoxForegroundColor.SelectedIndexChanged += new EventHandler(ComboBox_SelectedIndexChanged);
      // 
      // m_comboBoxGridlinesColor
      // 
      m_comboBoxGridlinesColor.DrawMode = DrawMode.OwnerDrawFixed;
      m_comboBoxGridlinesColor.DropDownStyle = ComboBoxStyle.DropDownList;
      m_comboBoxGridlinesColor.FormattingEnabled = true;
      resources.ApplyResources(m_comboBoxGridlinesColor, "m_comboBoxGridlinesColor");
      m_comboBoxGridlinesColor.Name = "m_comboBoxGridlinesColor";
      m_comboBoxGridlinesColor.SelectedIndexChanged += new EventHandler(ComboBox_SelectedIndexChanged);
      // 
      // m_buttonFillColors
      // 
      resources.ApplyResources(m_buttonFillColors, "m_buttonFillColors");
      m_buttonFillColors.Name = "m_buttonFillColors";
      m_buttonFillColors.UseVisualStyleBackColor = true;
      m_buttonFillColors.Click += new EventHandler(ButtonFillColors_Click);
      // 
      // m_buttonReferenceRT
      // 
      resources.ApplyResources(m_buttonReferenceRT, "m_buttonReferenceRT");
      m_buttonReferenceRT.Name = "m_buttonReferenceRT";
      m_buttonReferenceRT.UseVisualStyleBackColor = true;
      m_buttonReferenceRT.Click += new EventHandler(ButtonReferenceRT_Click);
      // 
      // m_buttonRecognitionWindow
      // 
      resources.ApplyResources(m_buttonRecognitionWindow, "m_buttonRecognitionWindow");
      m_buttonRecognitionWindow.Name = "m_buttonRecognitionWindow";
      m_buttonRecognitionWindow.UseVisualStyleBackColor = true;
      m_buttonRecognitionWindow.Click += new EventHandler(ButtonRecognitionWindow_Click);
      // 
      // m_labelReferenceRT
      // 
      m_labelReferenceRT.BorderStyle = BorderStyle.Fixed3D;
      resources.ApplyResources(m_labelReferenceRT, "m_labelReferenceRT");
      m_labelReferenceRT.Name = "m_labelReferenceRT";
      m_labelReferenceRT.Paint += new PaintEventHandler(LabelReferenceRT_Paint);
      // 
      // m_labelRecognitionWindow
      // 
      m_labelRecognitionWindow.BorderStyle = BorderStyle.Fixed3D;
      resources.ApplyResources(m_labelRecognitionWindow, "m_labelRecognitionWindow");
      m_labelRecognitionWindow.Name = "m_labelRecognitionWindow";
      m_labelRecognitionWindow.Paint += new PaintEventHandler(LabelRecognitionWindow_Paint);
      // 
      // m_comboBoxOutofLimit
      // 
      m_comboBoxOutofLimit.DrawMode = DrawMode.OwnerDrawFixed;
      m_comboBoxOutofLimit.DropDownStyle = ComboBoxStyle.DropDownList;
      m_comboBoxOutofLimit.FormattingEnabled = true;
      resources.ApplyResources(m_comboBoxOutofLimit, "m_comboBoxOutofLimit");
      m_comboBoxOutofLimit.Name = "m_comboBoxOutofLimit";
      m_comboBoxOutofLimit.SelectedIndexChanged += new EventHandler(ComboBox_SelectedIndexChanged);
      // 
      // m_comboBoxUncertaintyBand
      // 
      m_comboBoxUncertaintyBand.DrawMode = DrawMode.OwnerDrawFixed;
      m_comboBoxUncertaintyBand.DropDownStyle = ComboBoxStyle.DropDownList;
      m_comboBoxUncertaintyBand.FormattingEnabled = true;
      resources.ApplyResources(m_comboBoxUncertaintyBand, "m_comboBoxUncertaintyBand");
      m_comboBoxUncertaintyBand.Name = "m_comboBoxUncertaintyBand";
      m_comboBoxUncertaintyBand.SelectedIndexChanged += new EventHandler(ComboBox_SelectedIndexChanged);
      // 
      // m_buttonQualifierColors
      // 
      resources.ApplyResources(m_buttonQualifierColors, "m_buttonQualifierColors");
      m_buttonQualifierColors.Name = "m_buttonQualifierColors";
      m_buttonQualifierColors.UseVisualStyleBackColor = true;
      m_buttonQualifierColors.Click += new EventHandler(ButtonQualifierColors_Click);
      // 
      // m_buttonPurityLines
      // 
      resources.ApplyResources(m_buttonPurityLines, "m_buttonPurityLines");
      m_buttonPurityLines.Name = "m_buttonPurityLines";
      m_buttonPurityLines.UseVisualStyleBackColor = true;
      m_buttonPurityLines.Click += new EventHandler(ButtonPurityColors_Click);
      // 
      // m_checkBoxPurity
      // 
      resources.ApplyResources(m_checkBoxPurity, "m_checkBoxPurity");
      m_checkBoxPurity.Name = "m_checkBoxPurity";
      m_checkBoxPurity.UseVisualStyleBackColor = true;
      m_checkBoxPurity.CheckedChanged += new EventHandler(CheckBox_CheckedChanged);
      // 
      // m_checkBoxAnnotations
      // 
      resources.ApplyResources(m_checkBoxAnnotations, "m_checkBoxAnnotations");
      m_checkBoxAnnotations.Name = "m_checkBoxAnnotations";
      m_checkBoxAnnotations.UseVisualStyleBackColor = true;
      m_checkBoxAnnotations.CheckedChanged += new EventHandler(CheckBox_CheckedChanged);
      // 
      // m_checkBoxNormalize
      // 
      resources.ApplyResources(m_checkBoxNormalize, "m_checkBoxNormalize");
      m_checkBoxNormalize.Name = "m_checkBoxNormalize";
      m_checkBoxNormalize.UseVisualStyleBackColor = true;
      m_checkBoxNormalize.CheckedChanged += new EventHandler(CheckBox_CheckedChanged);
      // 
      // m_comboBoxTimeSegment
      // 
      m_comboBoxTimeSegment.DrawMode = DrawMode.OwnerDrawFixed;
      m_comboBoxTimeSegment.DropDownStyle = ComboBoxStyle.DropDownList;
      m_comboBoxTimeSegment.FormattingEnabled = true;
      resources.ApplyResources(m_comboBoxTimeSegment, "m_comboBoxTimeSegment");
      m_comboBoxTimeSegment.Name = "m_comboBoxTimeSegment";
      m_comboBoxTimeSegment.SelectedIndexChanged += new EventHandler(ComboBox_SelectedIndexChanged);
      // 
      // m_buttonPrecursor
      // 
      resources.ApplyResources(m_buttonPrecursor, "m_buttonPrecursor");
      m_buttonPrecursor.Name = "m_buttonPrecursor";
      m_buttonPrecursor.UseVisualStyleBackColor = true;
      m_buttonPrecursor.Click += new EventHandler(ButtonPrecursor_Click);
      // 
      // ChromSpecPropPage
      // 
      resources.ApplyResources(this, "$this");
      AutoScaleMode = AutoScaleMode.Font;
      Controls.Add(m_buttonPrecursor);
      Controls.Add(labelOutOfLimitQualifiers);
      Controls.Add(sepGeneral);
      Controls.Add(m_buttonFillColors);
      Controls.Add(separatorControl1);
      Controls.Add(sepSpectrum);
      Controls.Add(sepQualifiers);
      Controls.Add(m_checkBoxBaselines);
      Controls.Add(m_checkBoxNormalize);
      Controls.Add(labelUncertaintyBand);
      Controls.Add(labelTimeSegment);
      Controls.Add(labelGridlines);
      Controls.Add(m_checkBoxAnnotations);
      Controls.Add(sepChrom);
      Controls.Add(m_checkBoxPurity);
      Controls.Add(labelFgColor);
      Controls.Add(m_buttonPurityLines);
      Controls.Add(labelPeakFill);
      Controls.Add(m_buttonQualifierColors);
      Controls.Add(labelBgColor);
      Controls.Add(m_comboBoxUncertaintyBand);
      Controls.Add(m_labelRecognitionWindow);
      Controls.Add(m_comboBoxOutofLimit);
      Controls.Add(m_checkBoxBaselineCalcPoints);
      Controls.Add(m_labelReferenceRT);
      Controls.Add(m_comboBoxTimeSegment);
      Controls.Add(m_comboBoxGridlinesColor);
      Controls.Add(m_comboBoxPeakFill);
      Controls.Add(m_comboBoxForegroundColor);
      Controls.Add(m_buttonRecognitionWindow);
      Controls.Add(m_buttonPeakLabels);
      Controls.Add(m_buttonReferenceRT);
      Controls.Add(m_comboBoxBackgroundColor);
      Controls.Add(labelRefRT);
      Controls.Add(labelRecWindow);
      Name = "ChromSpecPropPage";
      ResumeLayout(false);
      PerformLayout();
      }

    #endregion

    #region Nested Types

    #region Class PeakFillComboBoxItem

    /// <summary>
    /// A peak-fill list entry: a sample swatch of the window text color at the item's alpha,
    /// followed by its caption.
    /// </summary>
    internal class PeakFillComboBoxItem : OwnerDrawComboBoxItem // Inherit
      {
      internal PeakFillComboBoxItem(int transparency, string text)
        {
        m_transparency = transparency;
        m_text = text;
        }

      #region Properties

      /// <summary>
      /// Alpha value from 0 to 255 that Apply stores directly. 0 means no fill.
      /// </summary>
      internal int Transparency
        {
        get { return m_transparency; }
        }

      #endregion

      /// <summary>
      /// Draws the swatch and caption inside the item bounds; the caption always starts at the same
      /// offset, so captions line up whether or not a swatch is drawn.
      /// </summary>
      public override void Draw(Control parent, DrawItemEventArgs e)
        {
        e.DrawBackground();
        // Paint colored sample rectangle.
        Rectangle rect = e.Bounds;
        // The swatch starts 1 pixel in and is slightly wider than tall. For item bounds 16 pixels
        // high it is 21 by 13.
        rect = new Rectangle(rect.Left + 1, e.Bounds.Top + 1, e.Bounds.Height + 5, e.Bounds.Height - 3);
        // Only alphas from 1 to 255 draw a swatch; the "No fill" item (0) leaves that area blank.
        if (0 < m_transparency && m_transparency <= 255)
          {
          using (Brush brush = new SolidBrush(Color.FromArgb(m_transparency, SystemColors.WindowText)))
            {
            e.Graphics.FillRectangle(brush, rect);
            }
          using (Pen pen = new Pen(e.ForeColor))
            {
            e.Graphics.DrawRectangle(pen, rect);
            }
          }

        // Write text caption.
        if (!string.IsNullOrEmpty(m_text))
          {
          using (Brush brush = new SolidBrush(e.ForeColor))
            {
            // Draw string left-aligned.
            rect = e.Bounds;
            // The text starts Height + 6 pixels in. For height 16 that is 22, just past the
            // swatch's 1-pixel offset plus 21-pixel width.
            rect.X += rect.Height + 6;
            rect.Width -= rect.Height + 6;
            using (StringFormat format = new StringFormat())
              {
              format.LineAlignment = StringAlignment.Center;
              e.Graphics.DrawString(m_text, e.Font, brush, rect, format);
              }
            }
          }
        }

      #region Fields

      private int m_transparency;
      private string m_text;

      #endregion
      }

    #endregion

    #region Class UncertaintyBandComboBoxItem

    /// <summary>
    /// An uncertainty band list entry: a null dash draws the "No display" text, and any other value
    /// draws a sample line in that dash style.
    /// </summary>
    private class UncertaintyBandComboBoxItem : OwnerDrawComboBoxItem // Inherit
      {
      public UncertaintyBandComboBoxItem(DashStyle? dash)
        {
        m_dash = dash;
        }

      #region Properties

      public DashStyle? DashStyle
        {
        get { return m_dash; }
        set { m_dash = value; }
        }

      #endregion

      public override void Draw(Control parent, DrawItemEventArgs e)
        {
        e.DrawBackground();
        if (!m_dash.HasValue)
          {
          using (Brush brush = new SolidBrush(e.ForeColor))
            {
            // Draw the label.
            using (StringFormat format = new StringFormat())
              {
              format.LineAlignment = StringAlignment.Center;
              e.Graphics.DrawString(Resources.Label_NoDisplay, e.Font, brush, e.Bounds, format);
              }
            }
          }
        else
          {
          // Uses the item's ForeColor, so the sample line follows the highlighted text color when
          // the item is selected.
          using (Pen pen = UIConfiguration.CreatePen(e.ForeColor, m_dash.Value, 0f))
            {
            e.Graphics.DrawLine(pen, e.Bounds.Left + 3, e.Bounds.Top + e.Bounds.Height/2,
                e.Bounds.Right - 3, e.Bounds.Top + e.Bounds.Height/2);
            }
          }
        }

      #region Fields

      private DashStyle? m_dash;

      #endregion
      }

    #endregion

    #endregion

    #region Data

    /// <summary>
    /// Target whose Properties are read and written, and which is refreshed in Apply.
    /// </summary>
    private QuantChromSpecControl m_control;

    /// <summary>
    /// Set at the end of Initialize so that SetActive initializes only once.
    /// </summary>
    private bool m_initialized = false;
    /// <summary>
    /// Set by any user edit or DoDefault, cleared by Apply, and reported through IsDirty.
    /// </summary>
    private bool m_dirty = false;
    /// <summary>
    /// True while the page sets its own controls, so the change handlers ignore those events.
    /// </summary>
    private bool m_changing = false;

    // Peak fill.
    private Color m_fillPeakAccepted;
    /// <summary>
    /// These fields, like the others down to the precursor fields, hold unapplied values that have
    /// no direct control on the page and are edited only through dialogs.
    /// </summary>
    private Color m_fillPeakInspected;
    private Color m_fillPeakRejected;
    private Color m_fillPeakManualIntegrated;
    private Color m_fillPeakAlternate;

    // Peak info.
    private ChromatogramPeakLabelType[] m_peakLabelTypes;
    private bool m_showPeakLabelNames;
    private bool m_showPeakLabelUnits;

    // Reference retention time.
    private bool m_showReferenceRetentionTime;
    /// <summary>
    /// Also read by LabelReferenceRT_Paint to draw the preview line.
    /// </summary>
    private Color m_referenceRetentionTimeColor;
    private DashStyle m_referenceRetentionTimeDashStyle;
    // Recognition window.
    private bool m_showReferenceWindow;
    private Color m_referenceWindowColor;
    /// <summary>
    /// Also read by LabelRecognitionWindow_Paint.
    /// </summary>
    private DashStyle m_referenceWindowDashStyle;

    // Qualifer colors.
    private Color[] m_qualifierColors;

    // Purity colors.
    private Color[] m_purityColors;

    // Precursor.
    private Color m_precursorColor;
    /// <summary>
    /// Changed only when the precursor dialog returns a size.
    /// </summary>
    private int m_precursorSize;
    private bool m_precursorFill;

    // Designer components.
    private IContainer components = null;
    /// <summary>
    /// Child controls created in InitializeComponent; the combo boxes and check boxes are read
    /// directly in Apply, so they hold live rather than pending state.
    /// </summary>
    private CheckBox m_checkBoxBaselines;
    private CheckBox m_checkBoxBaselineCalcPoints;
    private OwnerDrawComboBox m_comboBoxPeakFill;
    private Button m_buttonPeakLabels;
    private ColorComboBox m_comboBoxBackgroundColor;
    private ColorComboBox m_comboBoxForegroundColor;
    private ColorComboBox m_comboBoxGridlinesColor;
    private Button m_buttonFillColors;
    private Button m_buttonReferenceRT;
    private Button m_buttonRecognitionWindow;
    private Label m_labelReferenceRT;
    private Label m_labelRecognitionWindow;
    private OwnerDrawComboBox m_comboBoxOutofLimit;
    private OwnerDrawComboBox m_comboBoxUncertaintyBand;
    private Button m_buttonQualifierColors;
    private Button m_buttonPurityLines;
    private CheckBox m_checkBoxPurity;
    private CheckBox m_checkBoxAnnotations;
    private CheckBox m_checkBoxNormalize;
    private ColorComboBox m_comboBoxTimeSegment;
    private Button m_buttonPrecursor;

    #endregion
    }

  #endregion
  }
