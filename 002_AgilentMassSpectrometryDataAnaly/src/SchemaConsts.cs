/*
 * Holds the name strings for the quantitation dataset's tables, columns, XML attributes and
 * relations in one place. Code that indexes rows by name uses these strings, so every caller
 * shares one spelling; MethodReader's row handler, for example, sets the batch and sample columns
 * on newly added rows this way. Each group starts with its table name and then lists that table's
 * columns. Several columns in different tables share the same text, so one name string reaches the
 * matching key column in every table that has it. The class holds only static members.
 */
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
	/// <summary>
    /// This class contains schema constants
	/// </summary>
	public sealed class SchemaConsts
	{
		/// <summary>
		/// Private constructor: the class is never instantiated and is used only through its static
		/// members.
		/// </summary>
		private SchemaConsts() {}

        //Table Batch and columns
        public static readonly string BatchTableName = "Batch";
        /// <summary>
        /// Same text as the BatchID column of TargetCompound, Calibration, TargetQualifier, Peak
        /// and PeakQualifier, so MethodReader can use this constant on rows added to any of those
        /// tables.
        /// </summary>
        public static readonly string BatchBatchID = "BatchID";
        /// <summary>
        /// Same text as every other SampleID constant below, which lets the reader's handler set
        /// the sample id on rows of any table that has the column.
        /// </summary>
        public static readonly string BatchSampleID = "SampleID";
        public static readonly string BatchDAMethod = "DAMethod";
        public static readonly string BatchSampleName = "SampleName";
        public static readonly string BatchSamplePosition = "SamplePosition";
        public static readonly string BatchSampleType = "SampleType";
        public static readonly string BatchLevelName = "LevelName";
        /// <summary>
        /// Renaming any of these strings changes the column name that code uses to find the column,
        /// so the string must still match the column name in the dataset.
        /// </summary>
        public static readonly string BatchLibraryPathFileName = "LibraryPathFileName";


        //Table TargetCompound and columns
        public static readonly string TargetCompoundTableName = "TargetCompound";
        public static readonly string TargetCompoundBatchID = "BatchID";
        public static readonly string TargetCompoundSampleID = "SampleID";
        public static readonly string TargetCompoundCompoundID = "CompoundID";
        public static readonly string TargetCompoundCompoundName = "CompoundName";
        public static readonly string TargetCompoundCompoundType = "CompoundType";
        /// <summary>
        /// Same column name as TargetQualifierMZ; which column is meant depends only on the table
        /// the name is used with.
        /// </summary>
        public static readonly string TargetCompoundMZ = "MZ";
        /// <summary>
        /// RetentionTime is also the name of a Peak column and a PeakQualifier column.
        /// </summary>
        public static readonly string TargetCompoundRetentionTime = "RetentionTime";
        public static readonly string TargetCompoundCurveFit = "CurveFit";
        public static readonly string TargetCompoundCurveFitWeight = "CurveFitWeight";
        public static readonly string TargetCompoundCurveFitOrigin = "CurveFitOrigin";
        public static readonly string TargetCompoundPrimaryHitPeakID = "PrimaryHitPeakID";
        public static readonly string TargetCompoundISTDConcentration = "ISTDConcentration";
        public static readonly string TargetCompoundExpectedConcentration = "ExpectedConcentration";
        public static readonly string TargetCompoundTransition = "Transition";
        public static readonly string TargetCompoundSelectedMZ = "SelectedMZ";
        public static readonly string TargetCompoundMZScanRangeLow = "MZScanRangeLow";
        public static readonly string TargetCompoundMZScanRangeHigh = "MZScanRangeHigh";
        public static readonly string TargetCompoundNeutralLossGain = "NeutralLossGain";
        public static readonly string TargetCompoundScanType = "ScanType";
        public static readonly string TargetCompoundIntegrator = "Integrator";
        public static readonly string TargetCompoundIntegrationParameters = "IntegrationParameters";
        /// <summary>The method table's column of the ISTD compound's name (IstdCompoundNamePropertyDescriptor).</summary>
        public static readonly string IstdCompoundName = "_ISTDCompoundName_";
        // The acquired signal of a compound; const, since the method table switches on them.
        public const string SignalType = "SignalType";
        /// <summary>
        /// These const values are compiled into the code that reads them, unlike the static
        /// readonly strings above, so changing one means rebuilding every assembly that uses it.
        /// </summary>
        public const string SignalInstance = "SignalInstance";
        public const string SignalName = "SignalName";


        //Batch attributes
        public const string BatchAttrSchemaVersion = "SchemaVersion";
        /// <summary>
        /// The batch attributes are also const, so the same rebuild rule applies to them.
        /// </summary>
        public const string BatchAttrDataTimeStamp = "TimeStamp";
        public const string BatchAttrDataVersion = "DataVersion";
        public const string BatchAttrBatchState = "BatchState";


        //Table Calibration and columns
        public static readonly string CalibrationTableName = "Calibration";
        /// <summary>
        /// Calibration uses the same batch, sample and compound column names as TargetCompound and
        /// adds a LevelID column.
        /// </summary>
        public static readonly string CalibrationBatchID = "BatchID";
        public static readonly string CalibrationSampleID = "SampleID";
        public static readonly string CalibrationCompoundID = "CompoundID";
        public static readonly string CalibrationLevelID = "LevelID";
        public static readonly string CalibrationCalibrationName = "CalibrationName";
        public static readonly string CalibrationLevelName = "LevelName";
        /// <summary>
        /// Response and concentration for a level are separate columns on the same calibration row.
        /// </summary>
        public static readonly string CalibrationLevelResponse = "LevelResponse";
        public static readonly string CalibrationLevelConcentration = "LevelConcentration";
        public static readonly string CalibrationLevelEnable = "LevelEnable";

        //Table TargetQualifier and columns
        public static readonly string TargetQualifierTableName = "TargetQualifier";
        public static readonly string TargetQualifierBatchID = "BatchID";
        public static readonly string TargetQualifierSampleID = "SampleID";
        public static readonly string TargetQualifierCompoundID = "CompoundID";
        public static readonly string TargetQualifierQualifierID = "QualifierID";
        public static readonly string TargetQualifierMZ = "MZ";
        public static readonly string TargetQualifierRelativeResponse
            = "RelativeResponse";

        //Table Peak and columns
        public static readonly string PeakTableName = "Peak";
        public static readonly string PeakBatchID = "BatchID";
        public static readonly string PeakSampleID = "SampleID";
        public static readonly string PeakCompoundID = "CompoundID";
        /// <summary>
        /// Peak adds PeakID to the batch, sample and compound columns it shares with
        /// TargetCompound.
        /// </summary>
        public static readonly string PeakPeakID = "PeakID";
 	    /// <summary>
 	    /// Area and RetentionTime are also the names of PeakQualifier columns.
 	    /// </summary>
 	    public static readonly string PeakArea = "Area";
        public static readonly string PeakRetentionTime = "RetentionTime";
        public static readonly string PeakTargetResponse = "TargetResponse";
        public static readonly string PeakCalculatedConcentration = "CalculatedConcentration";
 
        //Table PeakQualifier and columns
        public static readonly string PeakQualifierTableName = "PeakQualifier";
        public static readonly string PeakQualifierBatchID = "BatchID";
        public static readonly string PeakQualifierSampleID = "SampleID";
        public static readonly string PeakQualifierCompoundID = "CompoundID";
        public static readonly string PeakQualifierArea = "Area";
        public static readonly string PeakQualifierRetentionTime = "RetentionTime";

        //Data Table Relations
        //Batch.
        public static readonly string RelationFkBatchTargetCompound = "FK_Batch_TargetCompound";

        //TargetCompound
        public static readonly string RelationFkTargetCompoundTargetQualifier="FK_TargetCompound_TargetQualifier";
        /// <summary>
        /// Relation names read FK_ followed by the parent table and then the child table.
        /// </summary>
        public static readonly string RelationFkTargetQualifierPeakQualifier
                    = "FK_TargetQualifier_PeakQualifier";
        public static readonly string RelationFkTargetCompoundPeak = "FK_TargetCompound_Peak";
        public static readonly string RelationFkPeakPeakQualifier = "FK_Peak_PeakQualifier";
        public static readonly string RelationFkTargetCompoundCalibration
                    = "FK_TargetCompound_Calibration";
        /// <summary>
        /// Look this relation up by this exact string; unlike the names above, it does not follow
        /// the FK_ pattern.
        /// </summary>
        public static readonly string RelationTargetCompoundISTDCompoundID
                    = "TargetCompound_ISTDCompoundID";
	}
}
