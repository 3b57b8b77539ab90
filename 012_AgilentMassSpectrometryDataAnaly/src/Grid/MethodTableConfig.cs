using System;
using System.Collections.Generic;
using System.Xml;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Configuration;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Grid
{
    /// <summary>
    /// The column layout of the method table, per band: whether the band is hidden and which columns
    /// it shows in which order. It is read from and applied to the grid, and saved as XML:
    /// &lt;ColumnSettings&gt;&lt;Band Key="..." Hidden="false"&gt;&lt;Column Key="..."/&gt;...&lt;/Band&gt;&lt;/ColumnSettings&gt;.
    /// Applying it also gives the method's pick-list columns their value lists and the columns edited
    /// in a dialog their buttons.
    /// </summary>
    public class MethodTableConfig : IDisposable
    {
        // Columns whose cells offer a list of values to pick, filled when the list drops down.
        private static readonly string[] s_listColumns =
        {
            SchemaConsts.IstdCompoundName, SchemaConsts.TargetCompoundSelectedMZ, SchemaConsts.TargetCompoundMZ,
            SchemaConsts.SignalType, SchemaConsts.SignalInstance, SchemaConsts.SignalName
        };

        // Columns edited in a dialog opened by the cell's button.
        private static readonly string[] s_buttonColumns =
        {
            SchemaConsts.TargetCompoundIntegrator, SchemaConsts.TargetCompoundIntegrationParameters, SchemaConsts.BatchLibraryPathFileName
        };

        private GridControlBase m_grid;
        private readonly Dictionary<string, BandConfig> m_bands = new Dictionary<string, BandConfig>();

        public MethodTableConfig(GridControlBase grid)
        {
            m_grid = grid;
        }

        internal GridControlBase Grid
        {
            get { return m_grid; }
        }

        /// <summary>The band's configuration, made when first asked for.</summary>
        public BandConfig this[string band]
        {
            get
            {
                BandConfig config;
                if (!m_bands.TryGetValue(band, out config))
                {
                    config = new BandConfig(this, band);
                    m_bands.Add(band, config);
                }
                return config;
            }
        }

        /// <summary>True when the grid has the band or the configuration holds it.</summary>
        public bool Contains(string band)
        {
            return m_bands.ContainsKey(band) || (m_grid != null && m_grid.DisplayLayout.Bands.Exists(band));
        }

        /// <summary>Shows and hides the grid's bands and columns as configured.</summary>
        public void ApplyTo(GridControlBase grid)
        {
            grid.BeginUpdate();
            try
            {
                foreach (UltraGridBand band in grid.DisplayLayout.Bands)
                {
                    SetEditStyles(band);
                    BandConfig config = this[band.Key];
                    band.Hidden = config.Hidden;
                    List<string> visible = config.VisibleColumns;
                    int position = 0;
                    if (visible != null)
                    {
                        foreach (string key in visible)
                        {
                            if (band.Columns.Exists(key))
                                band.Columns[key].Header.VisiblePosition = position++;
                        }
                    }
                    foreach (UltraGridColumn column in band.Columns)
                    {
                        bool show = grid.IsColumnShowable(column) && (visible == null || visible.Contains(column.Key));
                        column.Hidden = !show;
                        if (visible != null && !visible.Contains(column.Key))
                            column.Header.VisiblePosition = position++;
                        column.Header.Caption = config.GetColumnCaption(column.Key);
                    }
                }
            }
            finally
            {
                grid.EndUpdate();
            }
        }

        private static void SetEditStyles(UltraGridBand band)
        {
            foreach (UltraGridColumn column in band.Columns)
            {
                if (Array.IndexOf(s_listColumns, column.Key) >= 0 && column.ValueList == null)
                    column.ValueList = new ValueList(column.Key);
                if (Array.IndexOf(s_buttonColumns, column.Key) >= 0)
                    column.Style = ColumnStyle.EditButton;
            }
        }

        /// <summary>Takes the bands' hidden state and visible columns from the grid.</summary>
        public void ReadFromGrid(GridControlBase grid)
        {
            foreach (UltraGridBand band in grid.DisplayLayout.Bands)
            {
                BandConfig config = this[band.Key];
                config.Hidden = band.Hidden;
                config.VisibleColumns = band.GetVisibleColumns().ConvertAll(c => c.Key);
            }
        }

        /// <summary>Back to the default layout: every showable column; with showBands every band shown as well.</summary>
        public void SetDefault(bool showBands)
        {
            foreach (BandConfig config in m_bands.Values)
            {
                config.VisibleColumns = null;
                if (showBands)
                    config.Hidden = false;
            }
        }

        public void ClearVisibleColumns()
        {
            foreach (BandConfig config in m_bands.Values)
                config.VisibleColumns = null;
        }

        /// <summary>Keeps the layout in the user's method table settings.</summary>
        public void SaveToConfigFile()
        {
            XmlDocument settings = MethodTableConfiguration.LoadSettings() ?? new XmlDocument();
            if (settings.DocumentElement == null)
                settings.AppendChild(settings.CreateElement("MethodTable"));
            XmlElement old = settings.DocumentElement["ColumnSettings"];
            if (old != null)
                settings.DocumentElement.RemoveChild(old);
            settings.DocumentElement.AppendChild(ToXml(settings));
            MethodTableConfiguration.SaveSettings(settings);
        }

        public void WriteColumnSettings(XmlWriter writer)
        {
            XmlDocument document = new XmlDocument();
            document.AppendChild(ToXml(document));
            document.WriteTo(writer);
            writer.Flush();
        }

        /// <summary>Reads the layout written by WriteColumnSettings; bands it does not name keep theirs.</summary>
        public void ReadColumnSettings(XmlReader reader)
        {
            XmlDocument document = new XmlDocument();
            document.XmlResolver = null;
            document.Load(reader);
            foreach (XmlElement bandElement in document.SelectNodes("/ColumnSettings/Band"))
            {
                BandConfig config = this[bandElement.GetAttribute("Key")];
                config.Hidden = bandElement.GetAttribute("Hidden") == "true";
                List<string> columns = new List<string>();
                foreach (XmlElement column in bandElement.SelectNodes("Column"))
                    columns.Add(column.GetAttribute("Key"));
                config.VisibleColumns = columns;
            }
        }

        private XmlElement ToXml(XmlDocument document)
        {
            XmlElement root = document.CreateElement("ColumnSettings");
            foreach (BandConfig config in m_bands.Values)
            {
                XmlElement band = document.CreateElement("Band");
                band.SetAttribute("Key", config.Key);
                band.SetAttribute("Hidden", config.Hidden ? "true" : "false");
                foreach (string column in config.GetVisibleColumnNames())
                {
                    XmlElement columnElement = document.CreateElement("Column");
                    columnElement.SetAttribute("Key", column);
                    band.AppendChild(columnElement);
                }
                root.AppendChild(band);
            }
            return root;
        }

        public void Dispose()
        {
            m_bands.Clear();
            m_grid = null;
        }
    }

    /// <summary>The layout of one band: hidden or not, and its visible columns in order (null: every showable column).</summary>
    public class BandConfig
    {
        private readonly MethodTableConfig m_owner;
        private readonly string m_key;
        private List<string> m_visible;

        internal BandConfig(MethodTableConfig owner, string key)
        {
            m_owner = owner;
            m_key = key;
        }

        public string Key
        {
            get { return m_key; }
        }

        public bool Hidden { get; set; }

        internal List<string> VisibleColumns
        {
            get { return m_visible; }
            set { m_visible = value; }
        }

        private UltraGridBand GridBand
        {
            get
            {
                GridControlBase grid = m_owner.Grid;
                return grid != null && grid.DisplayLayout.Bands.Exists(m_key) ? grid.DisplayLayout.Bands[m_key] : null;
            }
        }

        /// <summary>The visible columns in order; with no list of its own, those the grid shows.</summary>
        public string[] GetVisibleColumnNames()
        {
            if (m_visible != null)
                return m_visible.ToArray();
            UltraGridBand band = GridBand;
            return band == null ? new string[0] : band.GetVisibleColumns().ConvertAll(c => c.Key).ToArray();
        }

        public void SetVisibleColumnNames(IEnumerable<string> columns)
        {
            m_visible = new List<string>();
            foreach (string column in columns)
            {
                if (!m_visible.Contains(column))
                    m_visible.Add(column);
            }
        }

        public bool IsColumnVisible(string column)
        {
            return Array.IndexOf(GetVisibleColumnNames(), column) >= 0;
        }

        /// <summary>True when the user may not show the column at all (the grid's band lacks it, or it is not showable).</summary>
        public bool IsColumnHidden(string column)
        {
            UltraGridBand band = GridBand;
            return band == null || !band.Columns.Exists(column) || !band.Columns[column].PropertyDescriptor.IsBrowsable;
        }

        /// <summary>Hides the column, in the configuration and in the grid.</summary>
        public void HideColumn(string column)
        {
            List<string> visible = new List<string>(GetVisibleColumnNames());
            visible.Remove(column);
            m_visible = visible;
            UltraGridBand band = GridBand;
            if (band != null && band.Columns.Exists(column))
                band.Columns[column].Hidden = true;
        }

        /// <summary>Shows the column after another (at the end when after is null or not shown), in the configuration and in the grid.</summary>
        public void ShowColumn(string column, string after)
        {
            List<string> visible = new List<string>(GetVisibleColumnNames());
            visible.Remove(column);
            int index = after == null ? -1 : visible.IndexOf(after);
            visible.Insert(index < 0 ? visible.Count : index + 1, column);
            m_visible = visible;
            UltraGridBand band = GridBand;
            if (band != null && band.Columns.Exists(column))
            {
                for (int i = 0; i < visible.Count; i++)
                {
                    if (band.Columns.Exists(visible[i]))
                        band.Columns[visible[i]].Header.VisiblePosition = i;
                }
                band.Columns[column].Hidden = false;
            }
        }

        public string GetColumnCaption(string column)
        {
            return MethodTableConfiguration.GetColumnCaption(m_key, column, InstrumentType.NotSpecified);
        }
    }
}
