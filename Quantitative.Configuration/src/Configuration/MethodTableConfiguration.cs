/*
 * Supplies the method editor's table layout from fixed in-code data. The static constructor fills
 * a map from task mode to table name to column list, which GetVisibleColumns and GetMarkedColumns
 * read, and two task lists decide which child tables a task shows. Captions are derived from
 * column names by splitting them into words. The one persisted setting, grouping by time segment,
 * is read once from an XML file in the user's local application data and cached; writing it
 * updates both the cache and the file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using System.Xml;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Configuration
{
    /// <summary>
    /// What the method table shows: the columns of each table in each task view, the columns a task
    /// highlights, which child tables a task shows, column captions, the integrators offered and the
    /// Genie integrator's defaults. The user's choices (grouping by time segment, saved columns) are
    /// kept in MethodTable.xml in the user's application data folder.
    /// </summary>
    public static class MethodTableConfiguration
    {
        /// <summary>
        /// These table names are the keys of the inner maps, so callers must pass exactly these
        /// strings.
        /// </summary>
        private const string TC = "TargetCompound";
        private const string TQ = "TargetQualifier";
        private const string CA = "Calibration";
        private const string BA = "Batch";
        /// <summary>
        /// The compound name column, which opens most target compound lists and is never
        /// highlighted.
        /// </summary>
        private const string Name = "CompoundName";

        // The columns of each table per task view; a task's columns other than the compound name are
        // its highlighted ones. A table not listed for a task shows no columns of its own.
        private static readonly Dictionary<MethodEditTaskMode, Dictionary<string, string[]>> s_columns = new Dictionary<MethodEditTaskMode, Dictionary<string, string[]>>();
        /// <summary>
        /// Modes are matched by their enum name through ToString, so these strings must equal
        /// MethodEditTaskMode member names; otherwise the child table is hidden for that mode.
        /// </summary>
        private static readonly string[] s_qualifierTasks = { "None", "SetupMethod", "MRMCompound", "Qualifier", "MassExtraction", "IntegrationParameters", "Acquisition" };
        private static readonly string[] s_calibrationTasks = { "None", "SetupMethod", "Concentration", "CalibrationCurve", "CurveFit" };

        /// <summary>
        /// Null until the setting is first read or written; after that the cached value is used and
        /// the file is not read again.
        /// </summary>
        private static bool? s_groupByTimeSegment;

        static MethodTableConfiguration()
        {
            // The set-up column list, shared by the None and SetupMethod views of TargetCompound.
            string[] setup = { Name, "ISTDFlag", "TimeSegment", "ScanType", "Transition", "MZ", "RetentionTime", "RetentionTimeWindow",
                SchemaConsts.IstdCompoundName, "ISTDConcentration", "ConcentrationUnits", "CurveFit" };
            Add(MethodEditTaskMode.None, BA, "SampleName", "DataFileName");
            Add(MethodEditTaskMode.None, TC, setup);
            Add(MethodEditTaskMode.None, TQ, "Transition", "MZ", "RelativeResponse", "Uncertainty");
            Add(MethodEditTaskMode.None, CA, "LevelName", "LevelConcentration", "LevelEnable");
            // SetupMethod gets the same inner dictionary as None, not a copy, so a later Add for
            // either mode would change both.
            s_columns[MethodEditTaskMode.SetupMethod] = s_columns[MethodEditTaskMode.None];
            Add(MethodEditTaskMode.MRMCompound, TC, Name, "ISTDFlag", "TimeSegment", "ScanType", "IonPolarity", "SelectedMZ", "MZ", "CollisionEnergy", "FragmentorVoltage", "Transition");
            Add(MethodEditTaskMode.MRMCompound, TQ, "SelectedMZ", "MZ", "CollisionEnergy", "FragmentorVoltage", "Transition");
            Add(MethodEditTaskMode.Acquisition, TC, Name, "TimeSegment", "ScanType", "IonPolarity", "IonSource", "SelectedMZ", "MZ", "CollisionEnergy", "FragmentorVoltage");
            Add(MethodEditTaskMode.Acquisition, TQ, "SelectedMZ", "MZ", "CollisionEnergy", "FragmentorVoltage");
            Add(MethodEditTaskMode.RetentionTime, TC, Name, "TimeSegment", "RetentionTime", "RetentionTimeWindow", "RetentionTimeWindowUnits", "LeftRetentionTimeDelta", "RightRetentionTimeDelta", "RetentionTimeDeltaUnits");
            Add(MethodEditTaskMode.Concentration, TC, Name, "ISTDFlag", "ConcentrationUnits", "DilutionHighestConcentration", "DilutionPattern");
            Add(MethodEditTaskMode.Concentration, CA, "LevelName", "LevelConcentration", "LevelEnable");
            Add(MethodEditTaskMode.ISTD, TC, Name, "ISTDFlag", SchemaConsts.IstdCompoundName, "ISTDConcentration", "RelativeISTDMultiplier");
            Add(MethodEditTaskMode.Qualifier, TC, Name, "Transition", "MZ", "QualifierRatioMethod");
            Add(MethodEditTaskMode.Qualifier, TQ, "Transition", "MZ", "RelativeResponse", "Uncertainty", "AreaSum");
            Add(MethodEditTaskMode.CalibrationCurve, TC, Name, "CurveFit", "CurveFitOrigin", "CurveFitWeight", "CurveFitMinimumR2");
            Add(MethodEditTaskMode.CalibrationCurve, CA, "LevelName", "LevelConcentration", "LevelEnable", "LevelResponse");
            // As with SetupMethod, CurveFit shares CalibrationCurve's dictionary object.
            s_columns[MethodEditTaskMode.CurveFit] = s_columns[MethodEditTaskMode.CalibrationCurve];
            Add(MethodEditTaskMode.Compound, TC, Name, "CASNumber", "CompoundGroup", "CompoundType", "UserAnnotation");
            Add(MethodEditTaskMode.CompoundLibrary, TC, Name, "CASNumber", "LibraryMatchScore", "LibraryRetentionTime", "LibraryRetentionIndex", "ReferenceMSPathName");
            Add(MethodEditTaskMode.Compound2D, TC, Name, SchemaConsts.SignalType, SchemaConsts.SignalInstance, SchemaConsts.SignalName, "SignalRetentionTimeOffset",
                "WavelengthExtractionRangeLow", "WavelengthExtractionRangeHigh", "WavelengthReferenceRangeLow", "WavelengthReferenceRangeHigh");
            Add(MethodEditTaskMode.MassExtraction, TC, Name, "MZ", "MZExtractionWindowFilterLeft", "MZExtractionWindowFilterRight", "MZExtractionWindowUnits", "MZScanRangeLow", "MZScanRangeHigh", "NeutralLossGain");
            Add(MethodEditTaskMode.MassExtraction, TQ, "MZ", "MZExtractionWindowFilterLeft", "MZExtractionWindowFilterRight", "MZExtractionWindowUnits");
            Add(MethodEditTaskMode.IntegrationParameters, TC, Name, "Integrator", "IntegrationParameters", "PeakFilterThreshold", "PeakFilterThresholdValue", "ThresholdNumberOfPeaks", "PeakSelectionCriterion");
            Add(MethodEditTaskMode.IntegrationParameters, TQ, "IntegrationParameters", "PeakFilterThreshold", "PeakFilterThresholdValue", "ThresholdNumberOfPeaks");
            Add(MethodEditTaskMode.SignalToNoise, TC, Name, "NoiseAlgorithmType", "NoiseRegions", "NoiseStandardDeviationMultiplier", "MinimumSignalToNoiseRatio");
            Add(MethodEditTaskMode.Smoothing, TC, Name, "Smoothing", "SmoothingFunctionWidth", "SmoothingGaussianWidth");
            Add(MethodEditTaskMode.IsotopicDilutionRatio, TC, Name, "ISTDFlag", "RxUnlabeledIsotopicDilution", "RyLabeledIsotopicDilution");
            // Outlier lists only the compound name, so GetMarkedColumns gives it an empty array.
            Add(MethodEditTaskMode.Outlier, TC, Name);
        }

        /// <summary>
        /// Creates the mode's table map on first use and replaces any earlier list for the same
        /// table; the arrays are stored as given, and GetVisibleColumns hands out clones so callers
        /// cannot alter them.
        /// </summary>
        private static void Add(MethodEditTaskMode mode, string table, params string[] columns)
        {
            Dictionary<string, string[]> tables;
            if (!s_columns.TryGetValue(mode, out tables))
            {
                tables = new Dictionary<string, string[]>();
                s_columns[mode] = tables;
            }
            tables[table] = columns;
        }

        /// <summary>The file of the user's method table settings.</summary>
        public static string SettingsFile
        {
            get
            {
                return Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Quant"), "MethodTable.xml");
            }
        }

        /// <summary>True groups the compounds by time segment; kept between runs.</summary>
        public static bool GroupByTimeSegment
        {
            get
            {
                if (!s_groupByTimeSegment.HasValue)
                {
                    XmlDocument settings = LoadSettings();
                    XmlElement root = settings == null ? null : settings.DocumentElement;
                    // A missing, malformed or rootless file, or any attribute value other than
                    // exactly "true", reads as false.
                    s_groupByTimeSegment = root != null && root.GetAttribute("GroupByTimeSegment") == "true";
                }
                return s_groupByTimeSegment.Value;
            }
            set
            {
                // The cache is updated before saving, so the new value holds for this run even if
                // the save throws.
                s_groupByTimeSegment = value;
                // Other content of an existing file is kept and only the attribute is set; a
                // missing or malformed file is replaced by a new document with a MethodTable root.
                XmlDocument settings = LoadSettings() ?? new XmlDocument();
                if (settings.DocumentElement == null)
                {
                    settings.AppendChild(settings.CreateElement("MethodTable"));
                }
                settings.DocumentElement.SetAttribute("GroupByTimeSegment", value ? "true" : "false");
                SaveSettings(settings);
            }
        }

        public static XmlDocument LoadSettings()
        {
            if (!File.Exists(SettingsFile))
            {
                return null;
            }
            XmlDocument settings = new XmlDocument();
            // With no resolver, DTDs and external entities the file refers to are not fetched
            // while it loads.
            settings.XmlResolver = null;
            try
            {
                settings.Load(SettingsFile);
            }
            catch (XmlException)
            {
                // Malformed XML is treated like a missing file; other errors, such as denied
                // access, propagate.
                return null;
            }
            return settings;
        }

        public static void SaveSettings(XmlDocument settings)
        {
            // Creates the Quant folder when it is missing; the call does nothing if the folder
            // exists.
            Directory.CreateDirectory(Path.GetDirectoryName(SettingsFile));
            settings.Save(SettingsFile);
        }

        /// <summary>The columns the table shows in the task view (outlier view: the outlier check's own columns are added by the caller); null when the configuration does not say.</summary>
        public static string[] GetVisibleColumns(string table, MethodEditTaskMode mode, OutlierColumns? outlier, InstrumentType instrumentType)
        {
            Dictionary<string, string[]> tables;
            if (!s_columns.TryGetValue(mode, out tables))
            {
                // A mode with no entry in the map gives null, meaning no configured layout.
                return null;
            }
            string[] columns;
            // For any mode in the map, Batch falls back to the None list, so a task view without
            // its own Batch entry still shows SampleName and DataFileName.
            if (tables.TryGetValue(table, out columns) || (table == BA && s_columns[MethodEditTaskMode.None].TryGetValue(table, out columns)))
            {
                return (string[])columns.Clone();
            }
            // A mapped mode with an unlisted table gives an empty array, except Globals, which
            // gives null; for example, Smoothing with TargetQualifier gives an empty array.
            return table == "Globals" ? null : new string[0];
        }

        /// <summary>The columns the task highlights: its columns other than the compound name.</summary>
        public static string[] GetMarkedColumns(string table, MethodEditTaskMode mode, InstrumentType instrumentType)
        {
            if (mode == MethodEditTaskMode.None || mode == MethodEditTaskMode.SetupMethod)
            {
                // None and SetupMethod highlight nothing and give null instead of their full
                // column list.
                return null;
            }
            string[] columns = GetVisibleColumns(table, mode, null, instrumentType);
            // Example: RetentionTime on TargetCompound gives the seven columns after CompoundName;
            // an empty array stays empty and null stays null.
            return columns == null ? null : Array.FindAll(columns, c => c != Name);
        }

        /// <summary>True when the task view shows the child table (TargetQualifier or Calibration).</summary>
        public static bool GetTableVisible(string table, MethodEditTaskMode mode, InstrumentType instrumentType)
        {
            string[] tasks = table == TQ ? s_qualifierTasks : table == CA ? s_calibrationTasks : null;
            // Tables other than TargetQualifier and Calibration are always visible; Calibration in
            // the RetentionTime view is hidden because that name is not in the calibration list.
            return tasks == null || Array.IndexOf(tasks, mode.ToString()) >= 0;
        }

        /// <summary>The caption of a column: its name in words ("RetentionTimeWindow": "Retention Time Window").</summary>
        public static string GetColumnCaption(string table, string column, InstrumentType instrumentType)
        {
            if (column == SchemaConsts.IstdCompoundName)
            {
                return "ISTD Compound Name";
            }
            // Leading and trailing underscores are removed first. A space is then inserted before
            // a capital that follows a lowercase letter or digit, and before the last capital of a
            // run when a lowercase letter follows: "ISTDFlag" gives "ISTD Flag" and
            // "MZScanRangeLow" gives "MZ Scan Range Low".
            return Regex.Replace(column.Trim('_'), "(?<=[a-z0-9])(?=[A-Z])|(?<=[A-Z])(?=[A-Z][a-z])", " ");
        }

        /// <summary>The integrators the integration dialogs offer.</summary>
        public static IntegratorType[] GetVisibleIntegrators()
        {
            return new IntegratorType[] { IntegratorType.Agile2, IntegratorType.RTE, IntegratorType.Genie };
        }

        /// <summary>
        /// The Genie defaults are constants and are not taken from the settings file.
        /// </summary>
        public static double GenieIntegratorDefaultThreshold
        {
            get { return 10.0; }
        }

        public static double GenieIntegratorDefaultPeakWidth
        {
            get { return 0.05; }
        }

        public static double GenieIntegratorDefaultAreaReject
        {
            get { return 0.0; }
        }

        public static bool GenieIntegratorDefaultShoulderDetection
        {
            get { return false; }
        }

        public static bool GenieIntegratorDefaultUseDataScaleFactor
        {
            get { return false; }
        }
    }
}
