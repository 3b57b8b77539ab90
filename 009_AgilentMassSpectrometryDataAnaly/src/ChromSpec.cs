/*
 * Wraps a QuantChromSpecControl plot in a user control that shows chromatogram and mass spectrum
 * panes. Nearly every member forwards to the plot, its Properties object or its PaneManager. Most
 * display flags are written to Properties and then pushed to the plot with UpdateControl. Scaling
 * and fit modes act only on the active pane, and each pane holds one auto-scale type at a time.
 * SetDataNavigator must run before ShowPeakLabelsDialog or CanShowDeconvolutedComponents, because
 * both dereference the stored navigator without a null check. The second namespace holds the
 * plotted series: ComponentData over a component's peak-shape arrays and FXDataSeries over an
 * IFXData store, both sharing a nearest-x binary search from SeriesDataBase.
 */
using System;
using System.Drawing;
using System.ComponentModel ;
using System.ComponentModel.Design ;
using System.Windows.Forms;
using System.Security ;
using System.Security.Permissions ;
using System.Text ;
using Agilent.MassSpectrometry.DataAnalysis;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils ;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Controls2 ;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Toolbar ;
using Agilent.MassSpectrometry.GUI.Plot ;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
  {
  /// <summary>
  /// Chromatogram Specification or Chromaatogram Window.
  /// </summary>
  public class ChromSpec : System.Windows.Forms.UserControl
    {
    /// <summary>
    /// Used both as the base of the trace categories below and as the control's Name in
    /// InitializeComponent.
    /// </summary>
    private const string CatBase = "ChromSpec";
    /// <summary>
    /// Categories for the entry and exit trace lines, so constructor start and finish can be
    /// filtered apart.
    /// </summary>
    private const string CatEnter = "[ENTER] " + CatBase;
    private const string CatFinish = "[FINISH] " + CatBase;

    #region Attributes
    // reference of data navigator to get information of data source
    DataNavigator m_dataNavigator = null ;
    /// <summary>
    /// Created in the constructor with help id 5001 and released in Dispose.
    /// </summary>
    ControlHelpMap m_helpMap = null;

    // Required designer variable.
    private System.ComponentModel.IContainer components = null;
    /// <summary>
    /// Created in InitializeComponent, so it is null until that call has run; almost every member
    /// of this class delegates to it.
    /// </summary>
    QuantChromSpecControl m_plot = null;
    #endregion

    #region Constructors, Initializers
    /// <summary>
    /// Initializes a new instance of the <see cref="ChromSpec"/> class.
    /// </summary>
    public ChromSpec()
      {
      System.Diagnostics.Trace.WriteLineIf(ts.TraceInfo, "Enter - Constructor", CatEnter);
      // This call is required by the Windows.Forms Form Designer.
      InitializeComponent();
      // Comes after InitializeComponent because the help map is attached to a control whose
      // children now exist.
      m_helpMap = new ControlHelpMap(this,5001);
      // Set before InitConfiguration so the selection mode is already in place when the plot loads
      // its configuration.
      m_plot.PaneSelectionMode = PaneSelectionMode.Overridden ;
      m_plot.InitConfiguration() ;
      System.Diagnostics.Trace.WriteLineIf(ts.TraceInfo, "Finish - Constructor", CatFinish);
      }

    /// <summary>
    /// Sets the data navigator object.
    /// </summary>
    /// <param name="dataNavigator">The data navigator.</param>
    public void SetDataNavigator(DataNavigator dataNavigator)
      {
      // for each plot panel 's data id.
      m_dataNavigator = dataNavigator;
      // The plot gets the same navigator; the copy kept here is read later by ShowPeakLabelsDialog
      // and CanShowDeconvolutedComponents.
      m_plot.SetDataNavigator(m_dataNavigator);
      }
    #endregion

    #region Public Properties

    #region ToolbarsManager
    /// <summary>
    /// Passes straight through to the plot; no toolbar state is kept in this control.
    /// </summary>
    public ToolbarsManagerBase ToolbarsManager 
      {
      get { return m_plot.ToolbarsManager ; }
      set { m_plot.ToolbarsManager = value ; }
      }
    #endregion // ToolbarsManager
        
    #region PropertyPages
    /// <summary>
    /// Creates the property pages.
    /// </summary>
    /// <returns></returns>
    public IPropertyPage[] CreatePropertyPages()
      {
      // Returns one page, and that page is bound to the plot rather than to this wrapper.
      return new IPropertyPage[] {
      new ChromSpecPropPage(m_plot)
      } ;
      }
    #endregion // PropertyPages

    #region AutoScale
    /// <summary>
    /// Null when no pane is selected; most scaling members check for this and quietly do nothing.
    /// </summary>
    private Pane ActivePlotPane
        {
        get 
          {
          return m_plot.ActivePlotPane ;
          }
        }
    public bool CanAutoScale
      {
      get
        { 
        return ( null != ActivePlotPane ) ; // some pane is selected
        }
      }
    public DataUnit ChromatogramXUnit//Need to set the Chromatogram unit while we switch from RT to ELution time
      {
        get { return m_plot.ChromatogramXUnit; }
        set { m_plot.ChromatogramXUnit = value; }
      }
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public bool AutoScale
      {
      get 
        { 
        // True only when the pane manager reports plain AutoScale for the active pane; a pane in
        // any fit mode reads as false.
        return( ChromSpecAutoScaleType.AutoScale == m_plot.PaneManager.GetAutoScale( ActivePlotPane ) ) ;
        }
      set
        {
        // With no active pane the assignment is ignored, so the stored mode stays unchanged.
        Pane pane = ActivePlotPane ;
        if ( null == pane )
          {
          return ;
          }
        // False writes None, which also clears any fit mode the pane had, since a pane stores a
        // single auto-scale type.
        m_plot.PaneManager.SetAutoScale( pane, value ? ChromSpecAutoScaleType.AutoScale : ChromSpecAutoScaleType.None ) ;
        }
      }
    /// <summary>
    /// Rescales only the X axis of the active pane. A pane in a fit mode is then switched to None
    /// so the fit is not reapplied over the manual rescale. For example, a FitToPeak pane ends in
    /// None, while an AutoScale pane keeps AutoScale.
    /// </summary>
    public void AutoScaleX()
      {
      Pane pane = ActivePlotPane ;
      if ( null == pane )
        {
        return ;
        }
      pane.AxisX.AutoScale() ;
      if ( ! AutoScale ) // if not auto scale
        {
        m_plot.PaneManager.SetAutoScale( pane, ChromSpecAutoScaleType.None ) ;
        }
        }
      /// <summary>
      /// Same as AutoScaleX, but for the Y axis.
      /// </summary>
      public void AutoScaleY()
      {
      Pane pane = ActivePlotPane ;
      if ( null == pane )
        {
        return ;
        }
      pane.AxisY.AutoScale() ;
      if ( ! AutoScale ) // if not auto scale
        {
        m_plot.PaneManager.SetAutoScale( pane, ChromSpecAutoScaleType.None ) ;
        }
      }
    #endregion // AutoScale

    #region FitToPeak
    /// <summary>
    /// Needs only an active pane; unlike CanFitToCalibrationLevel, spectrum panes qualify too.
    /// </summary>
    public bool CanFitToPeak
      {
      get
        {
        Pane pane = ActivePlotPane ;
        return ( null != pane ) ; // some pane is selected.
        }
      }
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public bool FitToPeak
      {
      get 
        { 
        Pane pane = ActivePlotPane ;
        if ( null == pane )
          {
          return( false ) ;
          }
        return( ChromSpecAutoScaleType.FitToPeak == m_plot.PaneManager.GetAutoScale( pane ) ) ;
        }
      set
        {
        Pane pane = ActivePlotPane ;
        // True selects FitToPeak; false writes None whatever mode the pane was in.
        m_plot.PaneManager.SetAutoScale( pane, value ? ChromSpecAutoScaleType.FitToPeak : ChromSpecAutoScaleType.None ) ;
        }
      }
    #endregion // FitToPeak

    #region FitToCalibrationLevel

    /// <summary>
    /// Calibration-level fits apply only to a non-spectrum pane in row 0. An active pane in row 1,
    /// or a spectrum pane, returns false.
    /// </summary>
    public bool CanFitToCalibrationLevel
      {
      get
        {
          Pane pane = ActivePlotPane ;
          if ( null == pane )
            {
            return( false ) ; // nothing active
            }
          if ( QuantChromSpecControl.IsSpectrumPane( pane ) )
            {
            return( false ) ; // mass spectrum active
            }
          if ( 0 != pane.Row )
            {
            return( false ) ; // not chromatogram panel
            }
          return ( true ) ;
        }
      }
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public bool FitToLowestLevel
      {
      get 
        { 
        Pane pane = ActivePlotPane ;
        if ( null == pane )
          {
          return( false ) ;
          }
        return( ChromSpecAutoScaleType.FitToLowestLevel == m_plot.PaneManager.GetAutoScale( pane ) ) ;
        }
      set
        {
        Pane pane = ActivePlotPane ;
        m_plot.PaneManager.SetAutoScale( pane, value ? ChromSpecAutoScaleType.FitToLowestLevel : ChromSpecAutoScaleType.None ) ;
        }
      }
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public bool FitToHighestLevel
      {
      get 
        { 
        Pane pane = ActivePlotPane ;
        if ( null == pane )
          {
          return( false ) ;
          }
        return( ChromSpecAutoScaleType.FitToHighestLevel == m_plot.PaneManager.GetAutoScale( pane ) ) ;
        }
      set
        {
        Pane pane = ActivePlotPane ;
        m_plot.PaneManager.SetAutoScale( pane, value ? ChromSpecAutoScaleType.FitToHighestLevel : ChromSpecAutoScaleType.None ) ;
        }
      }
    #endregion // FitToCalibraitonLevel

    #region Copy to Clipboard
    /// <summary>
    /// Gives callers the plot through its base PlotControl type.
    /// </summary>
    public Agilent.MassSpectrometry.GUI.Plot.PlotControl PlotControl
      {
      get { return m_plot ; }
      }

    public bool CanCopy
      {
      get
        {
        // Copy is offered only while the plot itself has keyboard focus.
        return ( m_plot.Focused && m_plot.CanCopy ) ;
        }
      }

    /// <summary>
    /// LinkDemand checks only the immediate caller, which must hold the unmanaged-code permission
    /// to link to Copy.
    /// </summary>
    [SecurityPermission( SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.UnmanagedCode)] 
    public void Copy()
      {
      m_plot.Copy() ;
      }
    #endregion // Copy to Clipboard;

    #region ManualIntegration
    public bool CanClearManualIntegration
      {
      get
        {
        return( m_plot.CanClearManualIntegration ) ;
        }
      }
    public void ClearManualIntegration()
      {
      m_plot.ClearManualIntegration() ;
      }
    public bool CanManualIntegrate
      {
      get
        {
        return( m_plot.CanManualIntegrate ) ;
        }
      }
    /// <summary>
    /// Read-only here; the mode is changed through EnterManualIntegration and
    /// ExitManualIntegration.
    /// </summary>
    public bool ManualIntegrationMode
      {
      get
        {
        return( m_plot.ManualIntegrationMode ) ;
        }
      }
    #endregion // ManualIntegration

    #region Visiblity flags
    /// <summary>
    /// Gets/Sets Show chromatogram.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public bool ShowChromatogram
      {
      get 
        { 
        // The chromatogram, spectrum, ISTD and qualifier flags are set directly on the plot with
        // no UpdateControl call, unlike the flags kept in Properties.
        return( m_plot.ShowChromatogram ) ;
        }
      set
        {
        m_plot.ShowChromatogram = value ; 
        }
      }
    /// <summary>
    /// Gets/Sets Show mass spectrum.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public bool ShowSpectrum
      {
      get 
        { 
        return( m_plot.ShowSpectrum ) ;
        }
      set
        {
        m_plot.ShowSpectrum = value ;
        }
      }
    /// <summary>
    /// Gets/Sets Show internal standard.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public bool ShowIstd           
      {
      get 
        { 
        return( m_plot.ShowIstd ) ;
        }
      set
        {
        m_plot.ShowIstd = value ;
        }
      }
    /// <summary>
    /// Gets/Sets Show qualifier peaks.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public bool ShowQualifiers     
      {
      get 
        { 
        return( m_plot.ShowQualifiers ) ;
        }
      set
        {
        m_plot.ShowQualifiers = value ;
        }
      }
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public bool NormalizeQualifiers
      {
      get 
        { 
        return( m_plot.Properties.NormalizeQualifiers ) ;
        }
      set
        {
        // The flag is written to Properties first, then UpdateControl applies it to the plot; the
        // later Properties-backed flags follow the same two steps.
        m_plot.Properties.NormalizeQualifiers = value ;
        m_plot.Properties.UpdateControl(m_plot) ;
        }
      }
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public bool ShowUncertaintyBand     
      {
      get 
        { 
        return( m_plot.Properties.ShowUncertaintyBand ) ;
        }
      set
        {
        m_plot.Properties.ShowUncertaintyBand = value ;
        m_plot.Properties.UpdateControl(m_plot) ;
        }
      }

    /// <summary>
    /// Fills the dialog from the instrument type and the current label settings. Only OK copies
    /// back the label types, the caption flag and the units flag, then repaints. Cancel leaves
    /// Properties unchanged, and the using block disposes the dialog either way.
    /// </summary>
    public void ShowPeakLabelsDialog()
      {
      using ( PeakLabelsDialog dlg = new PeakLabelsDialog() )
        {
        ChromSpecProperties properties = m_plot.Properties ;
        // Reads PresentationState from the stored navigator, so SetDataNavigator must have run
        // first.
        dlg.PeakLabelsControl.Initialize(m_dataNavigator.PresentationState.InstrumentType, properties.ChromatogramPeakLabelTypes, properties.ChromatogramPeakLabelCaption, properties.ChromatogramPeakLabelUnits);
        if ( DialogResult.OK == dlg.ShowDialog(this) )
          {
          properties.ChromatogramPeakLabelTypes = dlg.PeakLabelsControl.GetPeakLabelTypes() ;
          properties.ChromatogramPeakLabelCaption = dlg.PeakLabelsControl.ShowLabelNames ;
          properties.ChromatogramPeakLabelUnits = dlg.PeakLabelsControl.ShowUnits ;
          // A repaint is enough here, because label settings are read when drawing; no
          // UpdateControl call is made.
          m_plot.Invalidate() ;
          }
        }
      }
    
    /// <summary>
    /// Saves the display properties and then the per-pane ranges to configuration; nothing is read
    /// back here.
    /// </summary>
    public void StoreSettings()
      {
      m_plot.Properties.StorePropertiesToConfiguration() ;
      m_plot.PaneManager.StoreRangesToConfiguration() ;
      }
    #endregion // Visibility flags

    #region Baselines
    /// <summary>
    /// Gets/Sets ShowBaselines.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public bool ShowBaselines
      {
      get 
        { 
        return( m_plot.Properties.ShowBaselines ) ;
        }
      set
        {
        m_plot.Properties.ShowBaselines = value;
        m_plot.Properties.UpdateControl(m_plot);
        }
      }
    #endregion // Baselines

    #region FillPeaks
    /// <summary>
    /// Gets/Sets FillPeaks.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public bool FillPeaks
      {
      get 
        { 
        return( m_plot.Properties.FillPeaks ) ;
        }
      set
        {
        m_plot.Properties.FillPeaks = value;
        m_plot.Properties.UpdateControl(m_plot);
        }
      }
    #endregion // FillPeaks

    #region ShowDeconvolutedComponents
    
    /// <summary>
    /// Gets whether deconvoluted components can be displayed.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public bool CanShowDeconvolutedComponents
      {
      get
        { 
        // Reads the navigator's presentation state, so SetDataNavigator must have run first.
        if (m_dataNavigator.PresentationState.EditingMethod)//we turn off on Method Editing - for now.
            return false;
        return true;
        }
      }
    /// <summary>
    /// Gets/Sets ShowDeconvolutedComponents.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public bool ShowDeconvolutedComponents
      {
      get 
        { 
        return( m_plot.Properties.ShowDeconvolutedComponents ) ;
        }
      set
        {
        m_plot.Properties.ShowDeconvolutedComponents = value;
        m_plot.Properties.UpdateControl(m_plot);
        }
      }
    #endregion // ShowDeconvolutedComponents

    /// <summary>
    /// Un-localize the property
    /// </summary>
    private bool ShouldSerializeFillPeaks()
      {
      // The WinForms designer calls ShouldSerialize<Property>; returning false keeps FillPeaks out
      // of designer-generated code.
      return( false ) ;
      }

    #region ShowBaselineCalculationPoints
    /// <summary>
    /// Gets/Sets ShowBaselineCalculationPoints.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public bool ShowBaselineCalculationPoints
      {
      get 
        { 
        return( m_plot.Properties.ShowBaseRegions ) ;
        }
      set
        {
        m_plot.Properties.ShowBaseRegions = value;
        m_plot.Properties.UpdateControl(m_plot);
        // After base regions are shown or hidden, a pane that is in FitToPeak mode is fitted
        // again. The CanFitToPeak check ensures an active pane exists first.
        if ( CanFitToPeak && FitToPeak ) // if fit to peak
          {
          PaneManager.FitToPeak( ActivePlotPane ) ;
          }
        }
      }
    #endregion // ShowBaselineCalculationPoints

    #region ShowQualifierAnnotations
    /// <summary>
    /// Gets/Sets ShowQualifierAnnotations.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public bool ShowQualifierAnnotations
      {
      get 
        { 
        return( m_plot.Properties.ShowQualifierAnnotations ) ;
        }
      set
        {
        m_plot.Properties.ShowQualifierAnnotations = value ;
        m_plot.Properties.UpdateControl(m_plot) ;
        }
      }
    #endregion // ShowQualifierAnnotations

    public void EnterManualIntegration()
      {
      // Turns on the plot's manual integration mode; ManualIntegrationMode reports it back.
      m_plot.ManualIntegrationMode = true ;
      }
    public void ExitManualIntegration()
      {
      m_plot.ManualIntegrationMode = false ;
      }
    public bool CanZeroPeak 
      {
      get { return m_plot.CanZeroPeak ; }
      }
    public void ZeroPeak() 
      {
      m_plot.ZeroPeak() ;
      }
    public bool CanShowIntegrationSetupDialog
      {
      get { return m_plot.CanShowIntegrationSetupDialog ; }
      }
    public void ShowIntegrationSetupDialog()
      {
      m_plot.ShowIntegrationSetupDialog() ;
      }
    public bool CanRestoreIntegrationSetup
      {
      get { return m_plot.CanRestoreIntegrationSetup ; }
      }
    public void RestoreIntegrationSetup()
      {
      m_plot.RestoreIntegrationSetup() ;
      }
    /// <summary>
    /// Skipping the base call leaves the background unpainted, and the plot fills the control.
    /// </summary>
    protected override void OnPaintBackground( PaintEventArgs pevent )
      {
      //Don't paint background. It will cause flickering to the quant chromatogram.
      return;
      }
    #endregion
 

    #region Private Methods
    /// <summary>
    /// Rescales both axes of every non-null pane but, unlike AutoScaleX and AutoScaleY, leaves each
    /// pane's stored auto-scale type untouched.
    /// </summary>
    public void AutoScaleAllPanes() 
      {
      foreach (Pane pane in m_plot.Panes) 
        {
        if (pane != null) 
          {
          pane.AxisX.AutoScale();
          pane.AxisY.AutoScale();
          }
        }
      }

    /// <summary>
    /// Responds to window being displayed to update contents of plot.
    /// </summary>
    /// <param name="e"></param>
    protected override void OnVisibleChanged(EventArgs e)
      {
      base.OnVisibleChanged (e);
      
      // Panes are refreshed each time the control becomes visible, not when it is hidden.
      if (this.Visible)
        {
        m_plot.UpdatePanes();
        }
      }
    #endregion // Private Methods

    #region Component Designer generated code
    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
      if( disposing )
      {
        if(components != null)
        {
          components.Dispose();
        }
        // The help map is nulled after disposal so a second Dispose call skips it.
        if ( null != m_helpMap )
          {
          m_helpMap.Dispose();
          m_helpMap = null;
          }
      }
      base.Dispose( disposing );
    }

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChromSpec));
      this.m_plot = new Agilent.MassSpectrometry.DataAnalysis.Quantitative.QuantChromSpecControl();
      ((System.ComponentModel.ISupportInitialize)(this.m_plot)).BeginInit();
      this.SuspendLayout();
      // 
      // m_plot
      // 
      this.m_plot.AnchorColumns = ((short)(0));
      this.m_plot.AnchorRows = ((short)(0));
      this.m_plot.BackColor = System.Drawing.SystemColors.Window;
      resources.ApplyResources(this.m_plot, "m_plot");
      this.m_plot.ForeColor = System.Drawing.SystemColors.WindowText;
      this.m_plot.Name = "m_plot";
      this.m_plot.NumColumnsPerPage = ((short)(1));
      this.m_plot.NumRowsPerPage = ((short)(1));
      this.m_plot.PaneBorderColor = System.Drawing.SystemColors.WindowText;
      this.m_plot.Panes.ColumnCount = 0;
      this.m_plot.Panes.RowCount = 0;
      this.Controls.Add(this.m_plot);
      this.Name = CatBase;
      resources.ApplyResources(this, "$this");
      ((System.ComponentModel.ISupportInitialize)(this.m_plot)).EndInit();
      this.ResumeLayout(false);
      
    }
    #endregion
  }
  }

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.ChromSpecData
  {
  #region Publically hidden class
  /// <summary>
  /// Data series (or displayable thing) base.
  /// </summary>
  public abstract class SeriesDataBase
    {
    /// <summary>
    /// Assigned only by the constructor and exposed read-only through RowId.
    /// </summary>
    private RowIdBase m_rowId = null ;
	abstract internal string Title
	{ get; }

	abstract internal string XAxisTitle
	{ get; }

	abstract internal string YAxisTitle
	{ get; }

	/// <summary>
	/// Implementations return the lowest and highest y of points within the x window.
	/// </summary>
	abstract internal PlotRange GetYRange(double minX, double maxX);
	
	virtual internal string PartialTitle
	{ get{ return string.Empty; } }
	
	internal RowIdBase RowId
		{ get{ return this.m_rowId; } }
	
	virtual internal bool IsChromatogram
	{ get{ return(false); } }
	
	/// <summary>
	/// By default x is returned unchanged; FXDataSeries overrides this to convert through its data.
	/// </summary>
	virtual internal double ConvertX(DataUnit from, DataUnit to, double x)
	  {
	  return(x);
	  }
	
	/// <summary>
	/// The defaults describe an empty series: no points, and GetPoint returns (0, 0).
	/// </summary>
	virtual internal int PointCount
	{ get { return( 0 ); } }
	
	virtual internal void GetPoint(int index, out double x, out double y)
		{
		x = 0; y = 0;
		}
	
	/// <summary>
	/// Returns -1 for null or empty data; otherwise searches the whole index range for the point
	/// whose x is nearest. The search assumes x values are in ascending order.
	/// </summary>
	internal static int FindIndex(SeriesDataBase data, double x) 
      {
    if (null == data)
      {
      return(-1);
      }
    int count = data.PointCount ;
    if ( 0 == count )
      {
	  return( -1 ) ;
	  }
	  return( FindIndex( data, x, 0, count-1 ) );
      }
    /// <summary>
    /// Halves [s, e] until the two ends are equal or adjacent, then picks the closer end, with ties
    /// going to e. For x values 1,2,3,4 and x=2.6: mid 1 (2) moves to [1,3], mid 2 (3) moves to
    /// [1,2], then |2-2.6|=0.6 is not less than |3-2.6|=0.4, so the result is 2.
    /// </summary>
    internal static int FindIndex(SeriesDataBase data, double x, int s, int e)
      {
      if ((e - s) <= 1)
	      {
		  double vx, vy, vz;
		  data.GetPoint(s, out vx, out vy);
		  // Only the x of point e is needed; the y output overwrites vy and is never read.
		  data.GetPoint(e, out vz, out vy);
		  return((Math.Abs(vx - x) < Math.Abs(vz - x))?s:e);
	      }
	    int mid = (s + e)/2;
	    double xMid, yMid;
	    data.GetPoint(mid, out xMid, out yMid);
	    // An exact hit ends the search early at mid.
	    if (xMid == x)
	      {
		  return(mid);
	      }
	    if (xMid > x)
	      {
	      return( FindIndex(data, x, s, mid) );
	      }
	    else
	      {
	      return( FindIndex(data, x, mid, e) );
	      }
      }

    /// <summary>
    /// The constructor is internal, so only types in this assembly can derive from this class.
    /// </summary>
    internal SeriesDataBase(RowIdBase rowId)
      {
      m_rowId = rowId ;
      }
    abstract internal PlotModes PlotMode { get ; }
    abstract internal Color LineColor { get ; set ; }
    abstract internal System.Drawing.Drawing2D.DashStyle LineDashStyle { get ; }
    abstract internal int LineWidth { get ; }
    virtual internal int PeakCount { get { return 0 ; } }
    virtual internal void GetPeak(int index, out double x, out double y)
      {
      x = 0 ;
      y = 0 ;
      }
    virtual internal bool DisplayPeakLabel(int index, ref string label, ref Color color)
      {
      return false ;
      }
    virtual internal bool IsAlternativePeak(int index)
      {
      return(false) ;
      }
    virtual internal PeakId GetPeakId(int index)
      {
      return( null ) ;
      }
    virtual internal bool DisplayPeakMarker(PlotData plotdata, int series, int index, ref Marker marker)
      {
      return false ;
      }
    /// <summary>
    /// Returns the peak's plot index range, baseline end points and colors when the peak should be
    /// filled; the base class fills nothing.
    /// </summary>
    virtual internal bool FillPeak( 
      int peak, 
      ref int startPlotIndex, ref int endPlotIndex, 
      ref double startBaselineX, ref double startBaselineY,
      ref double endBaselineX,   ref double endBaselineY, 
      ref Color baselineColor, 
      ref Color fillColor )
      {
      return false ;
      }
    /// <summary>
    /// Overrides report the bounding box of primary peaks through the ref arguments; the base class
    /// reports none.
    /// </summary>
    virtual internal bool HasPrimaryPeaks( ref double minX, ref double maxX, ref double minY, ref double maxY ) 
      {
      return( false ) ;
      }
    virtual internal bool DisplayMarker
      { 
      get
        {
        return( false ) ;
        }
      }
    virtual internal void GetMarker(ref double x, ref double y, ref Marker marker)
      {
      }
    }

  /// <summary>
  /// A line series drawn from a component's peak-shape x and y arrays in one color. Its row id is
  /// built from three -1 values.
  /// </summary>
  internal sealed class ComponentData : SeriesDataBase
    {
    private double[] m_xvalues ;
    private double[] m_yvalues ;
    private System.Drawing.Color m_color ;
    internal ComponentData(Component component, System.Drawing.Color color) : base( new TargetCompoundRowId( -1, -1, -1 ) )
      {
      // The point count comes from the x array length, and GetPoint reads both arrays at the same
      // index.
      m_xvalues = component.PeakShape.XArray ;
      m_yvalues = component.PeakShape.YArray ;
      m_color = color ;
      }
    internal override string Title
      { get { return( null ) ; } }
    internal override string XAxisTitle
      { get { return( null ) ; } }
    internal override string YAxisTitle
      { get { return( null ) ; } }
    /// <summary>
    /// Finds the nearest indices for both window edges, then widens the span by one point on each
    /// side. This covers the line segments that cross the edges. For example, with 10 points and
    /// nearest indices 3 and 6, points 2 through 7 are scanned.
    /// </summary>
    internal override PlotRange GetYRange(double minX, double maxX)
      {
      double rangeMin = double.MaxValue ;
      double rangeMax = double.MinValue ;
      int count = this.PointCount ;
      int s = FindIndex( this, minX ) ;
      int e = FindIndex( this, maxX ) ;
      s-- ;
      e++ ;
	    // Clamping keeps the widened span inside the arrays. With no points the loop does not run,
	    // and the range stays (double.MaxValue, double.MinValue).
	    if ( 0 > s )
	      {
	      s = 0 ;
	      }
	    if ( e >= count )
	      {
	      e = count-1 ;
	      }
      for (int i=s; i<=e; i++)
	      {
	      double x, y ;
	      this.GetPoint(i, out x, out y);
		    if ( rangeMin > y ) 
          {
		      rangeMin = y;
		      }
		    if ( rangeMax < y ) 
          {
		      rangeMax = y;
		      }
	      }
      return( new PlotRange(rangeMin, rangeMax) );
      }
    internal override bool IsChromatogram
      { 
      get { return( true ) ; }
      }
    internal override PlotModes PlotMode
      {
      get { return( PlotModes.Lines ) ; }
      }
    internal override Color LineColor
      {
      get { return( m_color ) ; }
      set { m_color = value ; }
      }
    internal override System.Drawing.Drawing2D.DashStyle LineDashStyle
      {
      get { return( System.Drawing.Drawing2D.DashStyle.Solid ) ; }
      }
    internal override int LineWidth
      {
      get { return( 0 ) ; }
      }
    internal override int PointCount
      {
      get 
        { 
        return( (null != m_xvalues) ? m_xvalues.Length : 0 ) ; 
        }
      }
    internal override void GetPoint(int index, out double x, out double y)
      {
      x = m_xvalues[ index ] ;
      y = m_yvalues[ index ] ;
      }
    }
    
  /// <summary>
  /// A data series that is stored in a memory mapped file.
  /// </summary>
  public class FXDataSeries : SeriesDataBase
    {
    /// <summary>
    /// Points are read from this store, which is taken from the data's XYStore; it stays null when
    /// the data is null.
    /// </summary>
    private IFXData m_fxdata ;
    private IFXStore m_fxstore ;
    private IPlotPreferences m_plotprefs ;
    private bool m_isChromatogram ;
    /// <summary>
    /// Null data is accepted: the store stays null, PointCount is 0, and default plot preferences
    /// are kept without the given color.
    /// </summary>
    internal FXDataSeries(RowIdBase rowid, IFXData fxdata, Color color) : base( rowid )
      {
      m_fxdata = fxdata ;
      if ( null != m_fxdata )
	      {
		  m_fxstore = m_fxdata.XYStore ;
		  }
      else
	      {
		  m_fxstore = null ;
		  }
      m_plotprefs = new PlotPreferences();
      if ( null != fxdata )
        {
        // Preferences are first loaded from the data, then the passed color overrides theirs.
        Utilities.InitPlotPreferences( m_fxdata, m_plotprefs ) ;
        m_plotprefs.LineColor = color;
        }
      // Fixed at construction by a type test on the data object.
      m_isChromatogram = fxdata is IChromatogram ;
      }
    internal IFXData FXData
      {
      get { return( m_fxdata ) ; }
      }
	
    internal override string Title
	{ get{ return(null == m_fxdata ? (string)null : m_fxdata.Title);  } }
	
	internal override string XAxisTitle
	    {
	    get
	      {
	      // Appends the unit in parentheses when one exists, with a separating space only if the
	      // label is non-empty. For example, label Time and unit min give "Time (min)", and an
	      // empty label gives "(min)".
	      StringBuilder sb = new StringBuilder( m_plotprefs.XAxisLabel ) ;
	      if ( null != m_plotprefs.XAxisUnitLabel && 0 < m_plotprefs.XAxisUnitLabel.Length )
	        {
	        if ( 0 < sb.Length ) sb.Append( " " ) ;
	        sb.AppendFormat("({0})",m_plotprefs.XAxisUnitLabel) ;
	        }
	      return( sb.ToString() ) ; 
	      }
	    }
	
	internal override string YAxisTitle
	    {
	    get 
	      { 
	      StringBuilder sb = new StringBuilder( m_plotprefs.YAxisLabel ) ;
	      if ( null != m_plotprefs.YAxisUnitLabel && 0 < m_plotprefs.YAxisUnitLabel.Length )
	        {
	        if ( 0 < sb.Length ) sb.Append( " " ) ;
	        sb.AppendFormat("({0})",m_plotprefs.YAxisUnitLabel) ;
	        }
	      return( sb.ToString() ) ; 
	      }
	    }

	internal override PlotRange GetYRange(double minX, double maxX)
      {
      double rangeMin = double.MaxValue ;
      double rangeMax = double.MinValue ;
    // Point y values are scanned only when data is present; otherwise only filled-peak baselines
    // below can set the range.
    if ( null != m_fxdata && 0 < m_fxdata.Count )
      {
	    // Uses the IFXData overload of FindIndex. Unlike ComponentData, the span is not widened by
	    // one point at each edge.
	    int from = FindIndex( m_fxdata, minX ) ;
	    int to = FindIndex( m_fxdata, maxX ) ;
	    if ( 0 > from )// if 'from' is minus then it has problem with passthrough range of LeftControl
	      {
	      from = 0 ;
	      }
	    if ( to >= this.PointCount )
	      {
	      to = this.PointCount-1 ;
	      }
        for (int i=from; i<=to; i++)
	        {
	        double x, y ;
	        this.GetPoint(i, out x, out y);
		      if ( rangeMin > y ) 
            {
		        rangeMin = y;
		        }
		      if ( rangeMax < y ) 
            {
		        rangeMax = y;
		        }
	        }
	      }
      // Baseline end points of filled peaks that lie inside the window also extend the range, so
      // drawn baselines stay in view. Here FillPeak is the base version returning false, so it
      // contributes only when a subclass overrides it.
      int peakCount = this.PeakCount ;
      int startIndex=0, endIndex=0 ;
      double startX=0, startY=0, endX=0, endY=0 ;
      Color baselineColor = Color.Empty ;
      Color fillColor = Color.Empty ;
      for ( int i=0; i<peakCount; i++ )
        {
        if ( this.FillPeak( i, ref startIndex, ref endIndex, ref startX, ref startY, ref endX, ref endY, ref baselineColor, ref fillColor ) )
          {
          if ( (minX <= startX) && (startX <= maxX) )
            {
            if ( rangeMax < startY ) rangeMax = startY ;
            if ( rangeMin > startY ) rangeMin = startY ;
            }
          if ( (minX <= endX) && (endX <= maxX) )
            {
            if ( rangeMax < endY ) rangeMax = endY ;
            if ( rangeMin > endY ) rangeMin = endY ;
            }
          }
        }
      return( new PlotRange(rangeMin, rangeMax) ) ;
      }
    internal override PlotModes PlotMode
      {
      get 
        { 
        // Maps the data's drawing mode to the plot mode: Markers becomes Points, and any other
        // unlisted mode falls back to Lines.
        switch (m_plotprefs.DrawingMode)
          {
          case DrawingMode.Lines:
            {
            return( PlotModes.Lines );
            }
          case DrawingMode.Spikes:
            {
            return( PlotModes.Spikes );
            }
          case DrawingMode.Markers:
            {
            return( PlotModes.Points );
            }
          default:
            {
            return( PlotModes.Lines );
            }
          }
        } 
      }
    internal override Color LineColor
	    {
	    get
	      {
	      return( m_plotprefs.LineColor ) ;
	      }
	    set
	      {
	      m_plotprefs.LineColor = value;
	      }
	   }
    internal override System.Drawing.Drawing2D.DashStyle LineDashStyle
	    {
	    get
	      {
	      return( System.Drawing.Drawing2D.DashStyle.Solid ) ;
	      }
	    }
    internal override int LineWidth
      {
      get
        {
        return( 0 ) ;
        }
      }
    internal override int PointCount
      {
      get 
        { 
        return( null != m_fxdata ? m_fxdata.Count : 0 ) ; 
        }
      }
    internal override void GetPoint(int index, out double x, out double y)
	    {
	    // Reads through the store, which is null when the data is null; PointCount is then 0, so
	    // loops bounded by it never reach this call.
	    m_fxstore.GetPoint( index, out x, out y ) ;
	    }
    internal override bool IsChromatogram
    	{
    	get
    	    {
    	    return( m_isChromatogram ) ;
    	    }
    	}
    internal override double ConvertX(DataUnit from, DataUnit to, double x)
	    {
		// The data object is used directly as an IUnitsConverter; with no data, x is returned
		// unconverted.
		IUnitsConverter converter = m_fxdata ;
		if (null == converter) 
        {
			return(x);
		    }
		return(converter.Convert(from, to, x));
	    }
	
	/// <summary>
	/// Gets the y-value of a data with the given x value.
	/// </summary>
	/// <param name="data">y-value is get from</param>
	/// <param name="x">at what time interval </param>
	/// <returns>y-value at a given x-value</returns>
	public static double GetYFromX(IFXData data, double x)
      {
      if ( null == data)
        {
	      return( 0.0 ) ;
        }

      int index = FindIndex( data, x ) ;
      // Limits.Count serves as the number of points, as in the IFXData FindIndex.
      if ( 0 > index || data.Limits.Count <= index) // out of range
        {
  	    return( 0.0 ) ;
        }
      IXYStore store = data.XYStore;
      double xValue, yValue;
      store.GetPoint(index, out xValue, out yValue) ;
      if (xValue == x)//exact match
        return yValue;
      //need to find which file store the drawing mode
      PlotPreferences plotPreferences = new PlotPreferences();
      data.InitializePlotPreferences( plotPreferences ) ;  
      DrawingMode drawingMode = plotPreferences.DrawingMode;
      double prevX, nextX;
      double prevY, nextY;
      if (drawingMode == DrawingMode.Lines)
        {
        if (xValue > x)//need data before
          {
          if (0 < index)//if not first element on the array, we look for the interploation value
            {
            store.GetPoint(index-1, out prevX, out prevY) ;
            // Equal x values would divide by zero, so interpolation is skipped and the nearest y
            // is returned.
            if (xValue != prevX)//in case values are the same
              {
              // Linear interpolation from the previous point. With (1,10) and nearest point
              // (2,20), x=1.8 gives 0.8/1*10+10 = 18.
              return (x-prevX)/(xValue-prevX)*(yValue-prevY)+prevY;
              }
            }//if no value before than 
          }
        else //(xValue < x)
          {
          // The next point is used only if the nearest point is not the last one.
          if (index < (data.Limits.Count-1))
            {
            store.GetPoint(index+1, out nextX, out nextY) ;
            if (xValue != nextX)
              {
              return (x-nextX)/(xValue-nextX)*(yValue-nextY)+nextY;
              }
            }
          }
        // Reached at either end of the data or on duplicate x values.
        return yValue;//interpolation can't happen - so return what we have in yValue
        }
      else//need to do roundoff 
        {
        // Defaults to one decimal digit, or uses the precision digits of the m/z of interest when
        // the description is a mass-spectrum description that has one. With one digit, 2.04 and
        // 2.01 both round to 2.0 and the y is returned, while 2.04 against 2.08 gives 0.
        int round = 1;
        if (((null != data.Description) && (data.Description is IMassSpecDescription)) && 
          ((((IMassSpecDescription)(data.Description)).MSDetails.MZOfInterest)!= null))
          round = (int)(((IMassSpecDescription)(data.Description)).MSDetails.MZOfInterest).UnitsAndPrecision.PrecisionDigits;
        if (Math.Round(xValue, round) == Math.Round(x, round))
          return yValue;
        else
          return 0.0;
        }
      }

	
  /// <summary>
  /// Returns the index of the point nearest to the given x value.
  /// </summary>
  /// <param name="data">x-value is found in</param>
  /// <param name="x">to look for</param>
  /// <returns>index of the nearest point, or -1 if there is none</returns>
  internal static int FindIndex(IFXData data, double x) 
    {
    if ( null == data )
      {
      return(-1);
      }
    if ( 0 == data.Limits.Count )
      {
	    return( -1 ) ;
	    }
	  // The search runs directly on the XYStore over indices 0 to Limits.Count-1.
	  return( FindIndex( data.XYStore, x, 0, data.Limits.Count-1 ) );
    }

  /// <summary>
  /// Same nearest-index search as the SeriesDataBase version, but it reads only x values through
  /// GetX; ties again go to e.
  /// </summary>
  private static int FindIndex(IXYStore data, double x, int s, int e)
      {
      if ((e - s) <= 1)
	      {
		  double vx = data.GetX(s) ;
		  // Despite its name, vy holds the x value at index e.
		  double vy = data.GetX(e) ;
		  return((Math.Abs(vx - x) < Math.Abs(vy - x))?s:e);
	      }
	    int mid = (s + e)/2;
	    double xMid = data.GetX(mid) ;	    
	    if (xMid == x)
	      {
		  return(mid);
	      }
	    if (xMid > x)
	      {
	      return( FindIndex(data, x, s, mid) );
	      }
	    else
	      {
	      return( FindIndex(data, x, mid, e) );
	      }
      }
    }
  #endregion // Publically hidden class
  }
