/*
 * Switches a method-editing grid between task views by choosing which bands and columns are
 * visible, and records which columns should be highlighted. SetTaskMode and SetOutlierMode each
 * clear the marked-column set and then walk every band in the grid layout. For each band they map
 * the band key to a table name through the dataset's relations, write visible-column lists into
 * grid.Config, and finally call ApplyTo once to push the configuration to the grid. IsMarkedColumn
 * tests a "bandKey.column" key against the set those methods built. Dispose releases the set, so
 * the mode methods and IsMarkedColumn must be called before it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Design;
using System.Text;
using System.Windows.Forms;
using System.Data;

using Infragistics.Win;
using Infragistics.Win.UltraWinGrid; 

using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Grid;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Configuration;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
  internal class MethodTaskColumns : IDisposable
  {
    #region Local Definitions
    /// <summary>
    /// Orders column keys by their display caption from the band config, falling back to the key
    /// itself when the caption is null or empty, and compares case-sensitively under the current UI
    /// culture. For example, key "A" with caption "Zeta" sorts after key "B" with no caption,
    /// because "B" precedes "Zeta".
    /// </summary>
    class GlobalColumnsComparer : IComparer<string>
    {
      private BandConfig m_config;
      internal GlobalColumnsComparer(BandConfig config)
      {
        m_config = config;
      }

      public int Compare(string a,string b)
      {
        string aTitle = m_config.GetColumnCaption(a);
        string bTitle = m_config.GetColumnCaption(b);

        if (string.IsNullOrEmpty(aTitle)) { aTitle = a; }
        if (string.IsNullOrEmpty(bTitle)) { bTitle = b; }

        return string.Compare(aTitle, bTitle, false, System.Globalization.CultureInfo.CurrentUICulture);
      }
    }
    #endregion

    #region private data members
    /// <summary>
    /// Keeps only bits 16 through 23 of an OutlierColumns value; the masked result is passed to
    /// GetDefinedOutliers as an OutlierCategories filter.
    /// </summary>
    private const int OutlierCategoryMask = 0x00FF0000;
    private MethodGridCtrl m_grid;
    private MethodEditTaskMode m_task;
    private OutlierColumns m_outlierColumn = OutlierColumns.None;
    /// <summary>
    /// Keys have the form "bandKey.columnName"; the stored value is always true, so only the
    /// presence of a key matters.
    /// </summary>
    private Dictionary<string,bool> m_markedColumns;
    /// <summary>
    /// The four active-cell colors are copied from GridConfiguration once in the constructor and
    /// are not refreshed afterwards.
    /// </summary>
    private Color m_activeCellBackColor;
    private Color m_activeCellForeColor;
    private Color m_activeCellHighlightBackColor;
    private Color m_activeCellHighlightForeColor;
    #endregion


    #region constructor / destructor

    /// <summary>
    /// Ctor
    /// </summary>
    /// <param name="grid"></param>
    internal MethodTaskColumns(MethodGridCtrl grid)
    {
      m_grid = grid;
      m_task = MethodEditTaskMode.None;
      m_markedColumns = new Dictionary<string,bool>();
      m_activeCellBackColor = GridConfiguration.ActiveCellBackColor;
      m_activeCellForeColor = GridConfiguration.ActiveCellForeColor;
      m_activeCellHighlightBackColor = GridConfiguration.ActiveCellHighlightBackColor;
      m_activeCellHighlightForeColor = GridConfiguration.ActiveCellHighlightForeColor;
    }
    
    /// <summary>
    /// Dispose
    /// </summary>
   ~MethodTaskColumns()
    {
      Dispose(false);
    }

    /// <summary>
    /// Dispose
    /// </summary>
    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Dispose
    /// </summary>
    /// <param name="disposing"></param>
    private void Dispose(bool disposing)
    {
      // Only the explicit Dispose path clears the set; the finalizer path does nothing.
      if (disposing && m_markedColumns != null)
      {
        m_markedColumns.Clear(); m_markedColumns = null;
      }
    }

    #endregion

    internal MethodEditTaskMode TaskMode { get { return m_task; } }
    internal OutlierColumns OutlierSetup { get { return m_outlierColumn; } }
    
    /// <summary>
    /// Gets the Instrument type from the presentation state
    /// </summary>
    private InstrumentType InstrumentType 
    {
      get {
            return m_grid.PresentationState.InstrumentType;  
          }
    }

    /// <summary>
    /// Shows the bands and columns needed to review one outlier type and marks its limit and
    /// prerequisite columns for highlighting.
    /// </summary>
    internal void SetOutlierMode(MethodGridCtrl grid, Outlier.OutlierDetector detector, OutlierColumns outlierColumn)
    {
      m_task = MethodEditTaskMode.Outlier;
      m_outlierColumn = outlierColumn;
      m_markedColumns.Clear();

      // The returned dictionary must contain outlierColumn, otherwise the indexer on the next line
      // throws.
      Dictionary<OutlierColumns, OutlierDetection.IOutlier> definedOutliers = detector.GetDefinedOutliers((OutlierCategories)(OutlierCategoryMask & (int)outlierColumn));
      OutlierDetection.IOutlier outlierChoice = definedOutliers[outlierColumn];
      string[] colNames = outlierChoice.GetLimitColumns();
      List<KeyValuePair<string,string>> tableRelatedColumnNames = new List<KeyValuePair<string,string>>();

      string[] pair;
      foreach (string colName in colNames)
      {
        // Each name is expected in the form "Table.Column"; only the first two parts are kept, and
        // a name without a dot makes pair[1] out of range.
        pair = colName.Split('.');
        tableRelatedColumnNames.Add(new KeyValuePair<string,string>(pair[0],pair[1]));
      }

      colNames = outlierChoice.GetPrerequisiteColumns();
      foreach (string colName in colNames)
      {
        pair = colName.Split('.');
        tableRelatedColumnNames.Add(new KeyValuePair<string,string>(pair[0],pair[1]));
      }

      if (OutlierColumns.Compound == outlierColumn)
      {
        tableRelatedColumnNames.Add(new KeyValuePair<string, string>(SchemaConsts.TargetCompoundTableName, "UncertaintyRelativeOrAbsolute"));
      }

      DataSet dataset = detector.DataSet;
      string tableName;
      bool showBand;
      foreach (UltraGridBand band in grid.DisplayLayout.Bands)
      {
        // Child bands are keyed by relation name, so the relation's child table gives the real
        // table; the root band's key is already the table name.
        tableName = (dataset.Relations.Contains(band.Key)) ? dataset.Relations[band.Key].ChildTable.TableName : band.Key;
        // The batch band is skipped entirely, so its hidden state and columns are left as they
        // were.
        if (SchemaConsts.BatchTableName == tableName) { continue; }

        showBand = false;
        // TargetCompound is always shown; any other band is shown only when at least one related
        // column names its table.
        if (SchemaConsts.TargetCompoundTableName == tableName)
        {
          showBand = true;
        }
        else
        {
          foreach (KeyValuePair<string, string> relatedColumns in tableRelatedColumnNames)
          {
            if (tableName != relatedColumns.Key) { continue; }
            showBand = true;
            break;
          }
        }

        grid.Config[band.Key].Hidden = !showBand;

        string[] visible = MethodTableConfiguration.GetVisibleColumns(tableName, MethodEditTaskMode.Outlier, outlierColumn, this.InstrumentType);
        List<string> visibleColumns = new List<string>();
        if (visible != null) { visibleColumns.AddRange(visible); }

        // Related columns are appended after the configured visible columns and recorded as marked
        // under the band key, not the table name.
        foreach (KeyValuePair<string, string> relatedColumns in tableRelatedColumnNames)
        {
          if (relatedColumns.Key == tableName) 
          { 
            visibleColumns.Add(relatedColumns.Value);  
            m_markedColumns[band.Key+'.'+relatedColumns.Value] = true;
          }
        }

        // hard-code for Dyn MRM detection window units
        if (OutlierColumns.ImpureTimeSegmentMRM == outlierColumn && "FK_Batch_TargetCompound" == band.Key)
        {
          // This extra column is added only for the band keyed "FK_Batch_TargetCompound" and is
          // not marked.
          visibleColumns.Add("MZExtractionWindowUnits");
        }        

        if (grid.Config.Contains(band.Key)) 
        { 
          grid.Config[band.Key].SetVisibleColumnNames(visibleColumns);
        }
      }

      // Configuration is applied once after all bands are updated, so the grid sees a single
      // consistent change.
      grid.Config.ApplyTo(grid);
    }


    /// <summary>
    /// Applies the column layout defined for a general editing task; None resets the grid to its
    /// default configuration.
    /// </summary>
    internal void SetTaskMode(MethodGridCtrl grid, DataSet dataset, MethodEditTaskMode task)
    {
      m_markedColumns.Clear();

      // None returns early, so the marked set stays empty and no band visibility rules below run.
      if (task == MethodEditTaskMode.None)
      {
        m_task = task;
        grid.Config.SetDefault(true);
        grid.Config.ApplyTo(grid);
        return;
      }

      m_task = task;
      string tableName;
      foreach (UltraGridBand band in grid.DisplayLayout.Bands)  
      {
        tableName = (dataset.Relations.Contains(band.Key)) ? dataset.Relations[band.Key].ChildTable.TableName : band.Key;

        string[] visible = MethodTableConfiguration.GetVisibleColumns(tableName, task, null, this.InstrumentType);

        // need to sort on Globals table because drop down list order should not change
        if ("Globals" == tableName && visible != null)
        {
          // Sorts the array in place by caption so the Globals column order stays stable.
          Array.Sort(visible, new GlobalColumnsComparer(grid.Config[band.Key]));
        }

        if (visible != null && grid.Config.Contains(band.Key))
        {
          grid.Config[band.Key].SetVisibleColumnNames(visible);
        }

        // mark columns has highlighted
        string[] marked = MethodTableConfiguration.GetMarkedColumns(tableName, task, this.InstrumentType);
        if (marked != null)
        {
          foreach (string colName in marked)
          {
            // Builds the same "bandKey.column" key format that IsMarkedColumn looks up.
            StringBuilder key = new StringBuilder();
            key.AppendFormat("{0}.{1}", band.Key, colName);
            m_markedColumns[key.ToString()] = true;
          }
        }
      }

      // The batch band is forced visible in every non-None task, overriding any earlier setting.
      if (grid.Config.Contains(SchemaConsts.BatchTableName))
      {
        // always show batch band per CR027544.. undo CR020833  
        grid.Config[SchemaConsts.BatchTableName].Hidden = false;   
      }

      //TargetCompound - Up level bands setting
      if (grid.Config.Contains(SchemaConsts.RelationFkBatchTargetCompound))
      {
        // The TargetCompound band is hidden only in Params mode.
        grid.Config[SchemaConsts.RelationFkBatchTargetCompound].Hidden = (MethodEditTaskMode.Params == m_task);
      }

      //TargetCompound - Down level bands setting
      if (grid.Config.Contains(SchemaConsts.RelationFkTargetCompoundTargetQualifier))
      {
        // Qualifier and calibration bands follow the per-task table visibility from
        // MethodTableConfiguration.
        grid.Config[SchemaConsts.RelationFkTargetCompoundTargetQualifier].Hidden = !MethodTableConfiguration.GetTableVisible("TargetQualifier", task, this.InstrumentType);
      }
      //TargetCompound - Down level bands setting
      if (grid.Config.Contains(SchemaConsts.RelationFkTargetCompoundCalibration))
      {
        BandConfig tempBand = grid.Config[SchemaConsts.RelationFkTargetCompoundCalibration];
        tempBand.Hidden = !MethodTableConfiguration.GetTableVisible("Calibration", task, this.InstrumentType);
      }

      if (grid.Config.Contains("Globals"))
      {
        BandConfig globalBand = grid.Config["Globals"];
        // Globals is visible only in Params mode, and there it is also switched to card view; in
        // other modes card view is turned off.
        globalBand.Hidden = (task != MethodEditTaskMode.Params);
        if (grid.DisplayLayout.Bands.Exists("Globals"))
        {
          grid.DisplayLayout.Bands["Globals"].CardView = (task == MethodEditTaskMode.Params);    
        }
      }
      // All band changes above reach the grid only through this final ApplyTo.
      grid.Config.ApplyTo(grid);
    }

    /// <summary>
    /// relationName must be the band key used when marking, for example a relation name for child
    /// bands; returns false for any column not marked by the last mode call.
    /// </summary>
    internal bool IsMarkedColumn(string relationName, string columnName)
    {
      StringBuilder key = new StringBuilder();
      key.AppendFormat("{0}.{1}", relationName, columnName);
      return m_markedColumns.ContainsKey(key.ToString());
    }

    internal Color ActiveCellBackColor { get { return m_activeCellBackColor; } }
    internal Color ActiveCellForeColor { get { return m_activeCellForeColor; } }
    internal Color ActiveCellHighlightBackColor { get { return m_activeCellHighlightBackColor; } }
    internal Color ActiveCellHighlightForeColor { get { return m_activeCellHighlightForeColor; } }
  }
}
