/*
 * Keeps one batch's quantitation settings and run details in private fields, and copies them
 * between three forms: those fields, XML attributes on one element, and the ExtendedProperties of
 * an ADO.NET DataSet. WriteXml writes every value as an attribute, with HashCode last, and returns
 * the stream offset just before HashCode so the caller can rewrite it later. ReadXml parses the
 * attributes back into the fields and, when it is given a DataSet, pushes all values into its
 * ExtendedProperties through ApplyToExtendedProperties. LoadFromExtendedProperties goes the other
 * way, one private loader per key, and skips missing or wrongly typed entries. Only the
 * StandardAddition and DynamicBackgroundSubtraction setters raise change events; the read and load
 * paths write fields directly, so they never raise them.
 */
using System;
using System.Globalization;
using System.Xml;
using System.Data;
using System.Diagnostics;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative {
  public partial class BatchAttributes: ICloneable {
    /// <summary>
    /// Trace category strings; each extended-property loader below passes CatWarning when a stored
    /// value cannot be unboxed to its field's type.
    /// </summary>
    private const string CatBase = "BatchAttributes";
    private const string CatError = "[ERROR] BatchAttributes";
    private const string CatWarning = "[WARNING] BatchAttributes";
    /// <summary>
    /// Each name below is both the XML attribute name used by WriteXml and ReadXml and the key used
    /// in DataSet.ExtendedProperties. Renaming one changes the file format: older files would then
    /// fall into ReadXml's default branch, and that field would keep its default.
    /// </summary>
    public const string BatchAttrSchemaVersion = "SchemaVersion";
    public const string BatchAttrDataVersion = "DataVersion";
    public const string BatchAttrBatchState = "BatchState";
    public const string BatchAttrReferenceWindow = "ReferenceWindow";
    public const string BatchAttrReferenceWindowPercentOrMinutes = "ReferenceWindowPercentOrMinutes";
    public const string BatchAttrNonReferenceWindow = "NonReferenceWindow";
    public const string BatchAttrNonReferenceWindowPercentOrMinutes = "NonReferenceWindowPercentOrMinutes";
    public const string BatchAttrCorrelationWindow = "CorrelationWindow";
    public const string BatchAttrApplyMultiplierTarget = "ApplyMultiplierTarget";
    public const string BatchAttrApplyMultiplierSurrogate = "ApplyMultiplierSurrogate";
    public const string BatchAttrApplyMultiplierISTD = "ApplyMultiplierISTD";
    public const string BatchAttrIgnorePeaksNotFound = "IgnorePeaksNotFound";
    public const string BatchAttrRelativeISTD = "RelativeISTD";
    public const string BatchAttrAuditTrail = "AuditTrail";
    public const string BatchAttrLibraryPathFileName = "LibraryPathFileName";
    public const string BatchAttrCCMaximumElapsedTimeInHours = "CCMaximumElapsedTimeInHours";
    public const string BatchAttrBracketingType = "BracketingType";
    public const string BatchAttrStandardAddition = "StandardAddition";
    public const string BatchAttrDynamicBackgroundSubtraction = "DynamicBackgroundSubtraction";
    public const string BatchAttrBatchName = "BatchName";
    public const string BatchAttrBatchDataPathFileName = "BatchDataPathFileName";
    public const string BatchAttrDAMethodPathFileNameOrigin = "DAMethodPathFileNameOrigin";
    public const string BatchAttrAnalystName = "AnalystName";
    public const string BatchAttrReportGeneratorName = "ReportGeneratorName";
    public const string BatchAttrAnalysisTimeStamp = "AnalysisTimeStamp";
    public const string BatchAttrDAMethodLastAppliedTimeStamp = "DAMethodLastAppliedTimeStamp";
    public const string BatchAttrCalibrationLastUpdatedTimeStamp = "CalibrationLastUpdatedTimeStamp";
    public const string BatchAttrReportGenerationStartedTimeStamp = "ReportGenerationStartedTimeStamp";
    public const string BatchAttrReportResultsDataPathFileName = "ReportResultsDataPathFileName";
    /// <summary>
    /// HashCode is the only name that travels in XML alone; ApplyToExtendedProperties and
    /// LoadFromExtendedProperties never touch it.
    /// </summary>
    public const string BatchAttrHashCode = "HashCode";

    /// <summary>
    /// Schema version built into this code; AppSchemaVersion always returns it, while SchemaVersion
    /// can be overwritten from a file or dataset.
    /// </summary>
    public const int APP_SCHEMA_VERSION = 65547;
    /// <summary>
    /// Starts equal to the built-in version, so a new batch that is written without being read
    /// first records the current schema.
    /// </summary>
    private int schemaVersion = APP_SCHEMA_VERSION;
    /// <summary>
    /// Starts at -1 because WriteXml writes DataVersion + 1: a batch that was never read or loaded
    /// is written with DataVersion 0.
    /// </summary>
    private int dataVersion = -1;
    /// <summary>
    /// Enum fields left without an initializer start at their type's zero value until ReadXml or a
    /// loader sets them.
    /// </summary>
    private BatchState batchState;
    /// <summary>
    /// Defaults that stay in force when a file or dataset lacks the attribute: reference window 80
    /// and non-reference window 200, both in percentOfRT units, and correlation window 2.
    /// </summary>
    private double referenceWindow = 80;
    private RTRecognitionWindowUnits referenceWindowPercentOrMinutes = RTRecognitionWindowUnits.percentOfRT;
    private double nonReferenceWindow = 200;
    private RTRecognitionWindowUnits nonReferenceWindowPercentOrMinutes = RTRecognitionWindowUnits.percentOfRT;
    private double correlationWindow = 2;
    /// <summary>
    /// The multiplier flags start true for targets and surrogates and false for ISTDs; ReadXml and
    /// the loaders overwrite them only when a value is present.
    /// </summary>
    private bool applyMultiplierTarget = true;
    private bool applyMultiplierSurrogate = true;
    private bool applyMultiplierISTD;
    private bool ignorePeaksNotFound;
    private bool relativeISTD;
    private bool auditTrail;
    /// <summary>
    /// The string fields stay null until set. ApplyToExtendedProperties stores that null under the
    /// key, and WriteXml passes it straight to WriteAttributeString.
    /// </summary>
    private string libraryPathFileName;
    private double ccMaxElapsedTimeInHours;
    private BracketingType bracketingType;
    private bool standardAddition;
    private bool dynamicBackgroundSubtraction;
    private string batchName;
    private string batchDataPathFileName;
    private string daMethodPathFileNameOrigin;
    private string analystName;
    private string reportGeneratorName;
    /// <summary>
    /// The timestamp fields start as default(DateTime), which is DateTime.MinValue, until they are
    /// set, read or loaded.
    /// </summary>
    private DateTime analysisTimeStamp;
    private DateTime daMethodLastAppliedTimeStamp;
    private DateTime calibrationLastUpdatedTimeStamp;
    private DateTime reportGenerationStartedTimeStamp;
    private string reportResultsDataPathFileName;
    /// <summary>
    /// Set only by SetHashCode or ReadXml. It is not part of the extended properties, so it is lost
    /// if the fields are rebuilt from a DataSet alone.
    /// </summary>
    private string hashCode;


    // build time attributes
    public int AppSchemaVersion {
      // Always the compile-time constant, unlike SchemaVersion, which reflects the last file or
      // dataset read. Comparing the two shows whether loaded data came from another schema.
      get { return BatchAttributes.APP_SCHEMA_VERSION; }
    }

    // imported attributes
    public int SchemaVersion {
      get {
        return schemaVersion;
      }
      set {
        schemaVersion = value;
      }
    }
    public int DataVersion {
      get {
        return dataVersion;
      }
      set {
        dataVersion = value;
      }
    }
    public BatchState BatchState {
      get {
        return batchState;
      }
      set {
        batchState = value;
      }
    }
    public double ReferenceWindow {
      get {
        return referenceWindow;
      }
      set {
        referenceWindow = value;
      }
    }
    public RTRecognitionWindowUnits ReferenceWindowPercentOrMinutes {
      get {
        return referenceWindowPercentOrMinutes;
      }
      set {
        referenceWindowPercentOrMinutes = value;
      }
    }
    public double NonReferenceWindow {
      get {
        return nonReferenceWindow;
      }
      set {
        nonReferenceWindow = value;
      }
    }
    public RTRecognitionWindowUnits NonReferenceWindowPercentOrMinutes {
      get {
        return nonReferenceWindowPercentOrMinutes;
      }
      set {
        nonReferenceWindowPercentOrMinutes = value;
      }
    }
    public double CorrelationWindow {
      get {
        return correlationWindow;
      }
      set {
        correlationWindow = value;
      }
    }
    public bool ApplyMultiplierTarget {
      get {
        return applyMultiplierTarget;
      }
      set {
        applyMultiplierTarget = value;
      }
    }
    public bool ApplyMultiplierSurrogate {
      get {
        return applyMultiplierSurrogate;
      }
      set {
        applyMultiplierSurrogate = value;
      }
    }
    public bool ApplyMultiplierISTD {
      get {
        return applyMultiplierISTD;
      }
      set {
        applyMultiplierISTD = value;
      }
    }
    public bool IgnorePeaksNotFound {
      get {
        return ignorePeaksNotFound;
      }
      set {
        ignorePeaksNotFound = value;
      }
    }
    public bool RelativeISTD {
      get {
        return relativeISTD;
      }
      set {
        relativeISTD = value;
      }
    }
    public bool AuditTrail {
      get {
        return auditTrail;
      }
      set {
        auditTrail = value;
      }
    }
    public string LibraryPathFileName {
      get {
        return libraryPathFileName;
      }
      set {
        libraryPathFileName = value;
      }
    }
    public double CCMaximumElapsedTimeInHours {
      get {
        return ccMaxElapsedTimeInHours;
      }
      set {
        ccMaxElapsedTimeInHours = value;
      }
    }
    public BracketingType BracketingType {
      get {
        return bracketingType;
      }
      set {
        bracketingType = value;
      }
    }
    public bool StandardAddition {
      get {
        return standardAddition;
      }
      set {
        standardAddition = value;
        // The event fires after the field is assigned, on every set, even when the value is
        // unchanged. ReadXml and LoadStandardAddition write the field directly and never raise it.
        OnStandardAdditionChanged(BatchAttrStandardAddition);
      }
    }
    public bool DynamicBackgroundSubtraction {
      get {
        return dynamicBackgroundSubtraction;
      }
      set {
        dynamicBackgroundSubtraction = value;
        // Same pattern as StandardAddition: the event fires after assignment on every set, but not
        // when the value comes from XML or extended properties.
        OnBackgroundSubtractionChanged(BatchAttrDynamicBackgroundSubtraction);
      }
    }
    public string BatchName {
      get {
        return batchName;
      }
      set {
        batchName = value;
      }
    }
    public string BatchDataPathFileName {
      get {
        return batchDataPathFileName;
      }
      set {
        batchDataPathFileName = value;
      }
    }
    public string DAMethodPathFileNameOrigin {
      get {
        return daMethodPathFileNameOrigin;
      }
      set {
        daMethodPathFileNameOrigin = value;
      }
    }
    public string AnalystName {
      get {
        return analystName;
      }
      set {
        analystName = value;
      }
    }
    public string ReportGeneratorName {
      get {
        return reportGeneratorName;
      }
      set {
        reportGeneratorName = value;
      }
    }
    public DateTime AnalysisTimeStamp {
      get {
        return analysisTimeStamp;
      }
      set {
        analysisTimeStamp = value;
      }
    }
    public DateTime DAMethodLastAppliedTimeStamp {
      get {
        return daMethodLastAppliedTimeStamp;
      }
      set {
        daMethodLastAppliedTimeStamp = value;
      }
    }
    public DateTime CalibrationLastUpdatedTimeStamp {
      get {
        return calibrationLastUpdatedTimeStamp;
      }
      set {
        calibrationLastUpdatedTimeStamp = value;
      }
    }
    public DateTime ReportGenerationStartedTimeStamp {
      get {
        return reportGenerationStartedTimeStamp;
      }
      set {
        reportGenerationStartedTimeStamp = value;
      }
    }
    public string ReportResultsDataPathFileName {
      get {
        return reportResultsDataPathFileName;
      }
      set {
        reportResultsDataPathFileName = value;
      }
    }
    /// <summary>
    /// Read-only so that code can only change the hash deliberately through SetHashCode; ReadXml
    /// also fills it from the file.
    /// </summary>
    public string HashCode {
      get {
        return hashCode;
      }
    }
    /// <summary>
    /// Stores the value as given. It reaches disk on the next WriteXml as the final attribute, or
    /// through whatever rewrite the caller does at the offset WriteXml returned.
    /// </summary>
    public void SetHashCode(string code) {
      hashCode = code;
    }

    /// <summary>
    /// Write non-default properties of a batch setup to file
    /// </summary>
    /// <param name="writer"></param>
    public long WriteXml(XmlTextWriter writer) {
      // This local hides the DataVersion property and is one higher than the stored value. The
      // field itself is not changed: after reading DataVersion="4", each call writes 5 until the
      // batch is read or loaded again.
      int DataVersion = this.DataVersion + 1;
      // Numbers use the invariant culture so that ReadXml's invariant Int32.Parse and Double.Parse
      // accept them on any machine locale, for example 80.5 and never 80,5.
      writer.WriteAttributeString(BatchAttrSchemaVersion, this.SchemaVersion.ToString(CultureInfo.InvariantCulture));
      writer.WriteAttributeString(BatchAttrDataVersion, DataVersion.ToString(CultureInfo.InvariantCulture));
      // Enums are written as their member names with ToString; ReadXml turns BatchState and
      // BracketingType back with Enum.Parse, and both window-unit values with
      // Enums.ParseRTRecognitionWindowUnits.
      writer.WriteAttributeString(BatchAttrBatchState, this.BatchState.ToString());
      writer.WriteAttributeString(BatchAttrReferenceWindow, this.ReferenceWindow.ToString(CultureInfo.InvariantCulture));
      writer.WriteAttributeString(BatchAttrReferenceWindowPercentOrMinutes, this.ReferenceWindowPercentOrMinutes.ToString());
      writer.WriteAttributeString(BatchAttrNonReferenceWindow, this.NonReferenceWindow.ToString(CultureInfo.InvariantCulture));
      writer.WriteAttributeString(BatchAttrNonReferenceWindowPercentOrMinutes, this.NonReferenceWindowPercentOrMinutes.ToString());
      writer.WriteAttributeString(BatchAttrCorrelationWindow, this.CorrelationWindow.ToString(CultureInfo.InvariantCulture));
      // XmlConvert writes booleans as lowercase true or false, which the Boolean.Parse calls in
      // ReadXml accept.
      writer.WriteAttributeString(BatchAttrApplyMultiplierTarget, XmlConvert.ToString(this.ApplyMultiplierTarget));
      writer.WriteAttributeString(BatchAttrApplyMultiplierSurrogate, XmlConvert.ToString(this.ApplyMultiplierSurrogate));
      writer.WriteAttributeString(BatchAttrApplyMultiplierISTD, XmlConvert.ToString(this.ApplyMultiplierISTD));
      writer.WriteAttributeString(BatchAttrIgnorePeaksNotFound, XmlConvert.ToString(this.IgnorePeaksNotFound));
      writer.WriteAttributeString(BatchAttrRelativeISTD, XmlConvert.ToString(this.RelativeISTD));
      writer.WriteAttributeString(BatchAttrAuditTrail, XmlConvert.ToString(this.AuditTrail));
      // String properties are written as they are, so whatever the writer does with a null value
      // decides what ReadXml later sees for that attribute.
      writer.WriteAttributeString(BatchAttrLibraryPathFileName, this.LibraryPathFileName);
      writer.WriteAttributeString(BatchAttrCCMaximumElapsedTimeInHours, this.CCMaximumElapsedTimeInHours.ToString(CultureInfo.InvariantCulture));
      writer.WriteAttributeString(BatchAttrBracketingType, this.BracketingType.ToString());
      writer.WriteAttributeString(BatchAttrStandardAddition, XmlConvert.ToString(this.StandardAddition));
      writer.WriteAttributeString(BatchAttrDynamicBackgroundSubtraction, XmlConvert.ToString(this.DynamicBackgroundSubtraction));
      writer.WriteAttributeString(BatchAttrBatchName, this.BatchName);
      writer.WriteAttributeString(BatchAttrBatchDataPathFileName, this.BatchDataPathFileName);
      writer.WriteAttributeString(BatchAttrDAMethodPathFileNameOrigin, this.DAMethodPathFileNameOrigin);
      writer.WriteAttributeString(BatchAttrAnalystName, this.AnalystName);
      writer.WriteAttributeString(BatchAttrReportGeneratorName, this.ReportGeneratorName);
      // Local mode writes the time with the machine's UTC offset. ReadXml reads it with
      // DateTime.Parse, which uses that offset and returns local time.
      writer.WriteAttributeString(BatchAttrAnalysisTimeStamp, XmlConvert.ToString(this.AnalysisTimeStamp, XmlDateTimeSerializationMode.Local));
      writer.WriteAttributeString(BatchAttrDAMethodLastAppliedTimeStamp, XmlConvert.ToString(this.DAMethodLastAppliedTimeStamp, XmlDateTimeSerializationMode.Local));
      writer.WriteAttributeString(BatchAttrCalibrationLastUpdatedTimeStamp, XmlConvert.ToString(this.CalibrationLastUpdatedTimeStamp, XmlDateTimeSerializationMode.Local));
      writer.WriteAttributeString(BatchAttrReportGenerationStartedTimeStamp, XmlConvert.ToString(this.ReportGenerationStartedTimeStamp, XmlDateTimeSerializationMode.Local));
      writer.WriteAttributeString(BatchAttrReportResultsDataPathFileName, this.ReportResultsDataPathFileName);
      // Flushing pushes buffered output to the underlying stream so that BaseStream.Position
      // counts every byte written so far. Without it the saved offset would lag behind the real
      // end of the ReportResultsDataPathFileName attribute.
      writer.Flush();
      // Byte offset in the base stream where the HashCode attribute text begins, captured before
      // that attribute is written.
      long currentPosition = writer.BaseStream.Position;
      // this must be the last name/value pair.  it makes room for an update later.
      writer.WriteAttributeString(BatchAttrHashCode, hashCode);
      // The caller gets the HashCode offset, not a length or a count of attributes written.
      return currentPosition;
    }

    /// <summary>
    /// Read batch attributes properties from file; if data set available, load to batch attribtues members, apply to extended properties as well
    /// </summary>
    /// <param name="reader"></param>
    /// <param name="dataset"></param>
    public void ReadXml(XmlReader reader, DataSet dataset) {
      // Moves onto the element's first attribute. The loop then visits each attribute exactly
      // once, in file order, so the order written by WriteXml does not matter on read.
      reader.MoveToFirstAttribute();
      do {
        // Matching is by exact, case-sensitive attribute name against the constants. A name that
        // matches none falls through to default, and the field keeps its current value.
        switch (reader.Name) {
          case BatchAttrSchemaVersion:
            // The Parse calls throw on malformed text, such as an empty SchemaVersion. That
            // exception leaves ReadXml, so fields handled earlier in the loop keep their new
            // values and later ones do not.
            schemaVersion = Int32.Parse(reader.Value, CultureInfo.InvariantCulture);
            break;
          case BatchAttrBatchState:
            // Enum.Parse here is case-sensitive and accepts either a member name or a numeric
            // string. An unknown name throws instead of being skipped.
            batchState = (BatchState)Enum.Parse(typeof(BatchState), reader.Value);
            break;
          case BatchAttrDataVersion:
            dataVersion = Int32.Parse(reader.Value, CultureInfo.InvariantCulture);
            break;
          case BatchAttrReferenceWindow:
            referenceWindow = Double.Parse(reader.Value, CultureInfo.InvariantCulture);
            break;
          case BatchAttrNonReferenceWindow:
            nonReferenceWindow = Double.Parse(reader.Value, CultureInfo.InvariantCulture);
            break;
          case BatchAttrCorrelationWindow:
            correlationWindow = Double.Parse(reader.Value, CultureInfo.InvariantCulture);
            break;
          case BatchAttrReferenceWindowPercentOrMinutes:
            // Both window-unit attributes go through the shared Enums helper instead of
            // Enum.Parse, so their accepted spellings are decided there.
            referenceWindowPercentOrMinutes = Enums.ParseRTRecognitionWindowUnits(reader.Value);
            break;
          case BatchAttrNonReferenceWindowPercentOrMinutes:
            nonReferenceWindowPercentOrMinutes = Enums.ParseRTRecognitionWindowUnits(reader.Value);
            break;
          case BatchAttrApplyMultiplierTarget:
            applyMultiplierTarget = Boolean.Parse(reader.Value);
            break;
          case BatchAttrApplyMultiplierSurrogate:
            applyMultiplierSurrogate = Boolean.Parse(reader.Value);
            break;
          case BatchAttrApplyMultiplierISTD:
            applyMultiplierISTD = Boolean.Parse(reader.Value);
            break;
          case BatchAttrIgnorePeaksNotFound:
            ignorePeaksNotFound = Boolean.Parse(reader.Value);
            break;
          case BatchAttrRelativeISTD:
            relativeISTD = Boolean.Parse(reader.Value);
            break;
          case BatchAttrAuditTrail:
            auditTrail = Boolean.Parse(reader.Value);
            break;
          case BatchAttrLibraryPathFileName:
            // The only case that assigns through a property instead of a field.
            // LibraryPathFileName's setter has no side effects, so the result is the same as a
            // field write.
            LibraryPathFileName = reader.Value;
            break;
          case BatchAttrCCMaximumElapsedTimeInHours:
            ccMaxElapsedTimeInHours = Double.Parse(reader.Value, CultureInfo.InvariantCulture);
            break;
          case BatchAttrBracketingType:
            bracketingType = (BracketingType)Enum.Parse(typeof(BracketingType), reader.Value);
            break;
          case BatchAttrStandardAddition:
            // Field assignment on purpose: reading a file does not raise
            // StandardAdditionChangeEvent. A listener that must react to loaded values has to read
            // them after ReadXml returns.
            standardAddition = Boolean.Parse(reader.Value);
            break;
          case BatchAttrDynamicBackgroundSubtraction:
            dynamicBackgroundSubtraction = Boolean.Parse(reader.Value);
            break;
          case BatchAttrBatchName:
            batchName = reader.Value;
            break;
          case BatchAttrBatchDataPathFileName:
            batchDataPathFileName = reader.Value;
            break;
          case BatchAttrDAMethodPathFileNameOrigin:
            daMethodPathFileNameOrigin = reader.Value;
            break;
          case BatchAttrAnalystName:
            analystName = reader.Value;
            break;
          case BatchAttrReportGeneratorName:
            reportGeneratorName = reader.Value;
            break;
          case BatchAttrAnalysisTimeStamp:
            // Parses the Local-mode text written by WriteXml. The result is local time, so a file
            // written in another time zone reads back shifted to this machine's clock.
            analysisTimeStamp = DateTime.Parse(reader.Value, CultureInfo.InvariantCulture);
            break;
          case BatchAttrDAMethodLastAppliedTimeStamp:
            daMethodLastAppliedTimeStamp = DateTime.Parse(reader.Value, CultureInfo.InvariantCulture);
            break;
          case BatchAttrCalibrationLastUpdatedTimeStamp:
            calibrationLastUpdatedTimeStamp = DateTime.Parse(reader.Value, CultureInfo.InvariantCulture);
            break;
          case BatchAttrReportGenerationStartedTimeStamp:
            reportGenerationStartedTimeStamp = DateTime.Parse(reader.Value, CultureInfo.InvariantCulture);
            break;
          case BatchAttrReportResultsDataPathFileName:
            reportResultsDataPathFileName = reader.Value;
            break;
          // Picks up the hash written last by WriteXml, or the value a caller later wrote at the
          // returned offset. The hash is kept as plain text and is not checked here.
          case BatchAttrHashCode:
            hashCode = reader.Value;
            break;
          // Attributes this code does not know are ignored, so files from a newer schema still
          // load, and their extra values are dropped on the next WriteXml.
          default: // assume schema evolution via new properties
            break;
        }
      }
      while (reader.MoveToNextAttribute());

      // With a DataSet, every property is copied into ExtendedProperties, including those the file
      // lacked, which arrive as defaults. Without one, only the fields change. Afterwards the
      // reader is left on the last attribute and not on the element.
      if (dataset != null) {
        // original logic always copied imported attributes to extended props; this also initialized those without values in the file
        ApplyToExtendedProperties(dataset);
      }
    }

    /// <summary>
    /// Initialize batch attributes properties from extended properties
    /// </summary>
    /// <param name="dataSet"></param>
    public void LoadFromExtendedProperties(DataSet dataSet) {
      // Each loader is independent: a missing key, or a value of the wrong boxed type, leaves that
      // one field unchanged and does not stop the rest. HashCode is not loaded, and no change
      // events fire, because fields are set directly.
      LoadSchemaVersion(dataSet);
      LoadDataVersion(dataSet);
      LoadBatchState(dataSet);
      LoadReferenceWindow(dataSet);
      LoadReferenceWindowPercentOrMinutes(dataSet);
      LoadNonReferenceWindow(dataSet);
      LoadNonReferenceWindowPercentOrMinutes(dataSet);
      LoadCorrelationWindow(dataSet);
      LoadApplyMultiplierTarget(dataSet);
      LoadApplyMultiplierSurrogate(dataSet);
      LoadApplyMultiplierISTD(dataSet);
      LoadIgnorePeaksNotFound(dataSet);
      LoadRelativeISTD(dataSet);
      LoadAuditTrail(dataSet);
      LoadLibraryPathFileName(dataSet);
      LoadCCMaximumElapsedTimeInHours(dataSet);
      LoadBracketingType(dataSet);
      LoadStandardAddition(dataSet);
      LoadDynamicBackgroundSubtraction(dataSet);
      LoadBatchName(dataSet);
      LoadBatchDataPathFileName(dataSet);
      LoadDAMethodPathFileNameOrigin(dataSet);
      LoadAnalystName(dataSet);
      LoadReportGeneratorName(dataSet);
      LoadAnalysisTimeStamp(dataSet);
      LoadDAMethodLastAppliedTimeStamp(dataSet);
      LoadCalibrationLastUpdatedTimeStamp(dataSet);
      LoadReportGenerationStartedTimeStamp(dataSet);
      LoadReportResultsDataPathFileName(dataSet);
    }

    /// <summary>
    /// Apply batch attributes properties to dataset extended properties
    /// </summary>
    /// <param name="dataSet"></param>
    public void ApplyToExtendedProperties(DataSet dataSet) {
      // Writes all properties except HashCode under their attribute-name keys, replacing any
      // existing entry. Each value is boxed with its own CLR type, so a later
      // LoadFromExtendedProperties can unbox it with the matching cast.
      if (dataSet.ExtendedProperties.Contains(BatchAttrSchemaVersion)) {
        dataSet.ExtendedProperties.Remove(BatchAttrSchemaVersion);
      }
      // Stored as a boxed int, matching the (int) unboxing in LoadSchemaVersion and
      // LoadDataVersion. Storing it as a long or a string would make those loaders fail and log a
      // warning.
      dataSet.ExtendedProperties[BatchAttrSchemaVersion] = SchemaVersion;
      if (dataSet.ExtendedProperties.Contains(BatchAttrDataVersion)) {
        dataSet.ExtendedProperties.Remove(BatchAttrDataVersion);
      }
      dataSet.ExtendedProperties[BatchAttrDataVersion] = DataVersion;
      if (dataSet.ExtendedProperties.Contains(BatchAttrBatchState)) {
        dataSet.ExtendedProperties.Remove(BatchAttrBatchState);
      }
      // The enum is stored boxed as BatchState itself, not as a string, so LoadBatchState's direct
      // cast works without parsing.
      dataSet.ExtendedProperties[BatchAttrBatchState] = BatchState;
      if (dataSet.ExtendedProperties.Contains(BatchAttrReferenceWindow)) {
        dataSet.ExtendedProperties.Remove(BatchAttrReferenceWindow);
      }
      dataSet.ExtendedProperties[BatchAttrReferenceWindow] = ReferenceWindow;
      if (dataSet.ExtendedProperties.Contains(BatchAttrReferenceWindowPercentOrMinutes)) {
        dataSet.ExtendedProperties.Remove(BatchAttrReferenceWindowPercentOrMinutes);
      }
      dataSet.ExtendedProperties[BatchAttrReferenceWindowPercentOrMinutes] = ReferenceWindowPercentOrMinutes;
      if (dataSet.ExtendedProperties.Contains(BatchAttrNonReferenceWindow)) {
        dataSet.ExtendedProperties.Remove(BatchAttrNonReferenceWindow);
      }
      dataSet.ExtendedProperties[BatchAttrNonReferenceWindow] = NonReferenceWindow;
      if (dataSet.ExtendedProperties.Contains(BatchAttrNonReferenceWindowPercentOrMinutes)) {
        dataSet.ExtendedProperties.Remove(BatchAttrNonReferenceWindowPercentOrMinutes);
      }
      dataSet.ExtendedProperties[BatchAttrNonReferenceWindowPercentOrMinutes] = NonReferenceWindowPercentOrMinutes;
      if (dataSet.ExtendedProperties.Contains(BatchAttrCorrelationWindow)) {
        dataSet.ExtendedProperties.Remove(BatchAttrCorrelationWindow);
      }
      dataSet.ExtendedProperties[BatchAttrCorrelationWindow] = CorrelationWindow;
      if (dataSet.ExtendedProperties.Contains(BatchAttrApplyMultiplierTarget)) {
        dataSet.ExtendedProperties.Remove(BatchAttrApplyMultiplierTarget);
      }
      dataSet.ExtendedProperties[BatchAttrApplyMultiplierTarget] = ApplyMultiplierTarget;
      if (dataSet.ExtendedProperties.Contains(BatchAttrApplyMultiplierSurrogate)) {
        dataSet.ExtendedProperties.Remove(BatchAttrApplyMultiplierSurrogate);
      }
      dataSet.ExtendedProperties[BatchAttrApplyMultiplierSurrogate] = ApplyMultiplierSurrogate;
      if (dataSet.ExtendedProperties.Contains(BatchAttrApplyMultiplierISTD)) {
        dataSet.ExtendedProperties.Remove(BatchAttrApplyMultiplierISTD);
      }
      dataSet.ExtendedProperties[BatchAttrApplyMultiplierISTD] = ApplyMultiplierISTD;
      if (dataSet.ExtendedProperties.Contains(BatchAttrIgnorePeaksNotFound)) {
        dataSet.ExtendedProperties.Remove(BatchAttrIgnorePeaksNotFound);
      }
      dataSet.ExtendedProperties[BatchAttrIgnorePeaksNotFound] = IgnorePeaksNotFound;
      if (dataSet.ExtendedProperties.Contains(BatchAttrRelativeISTD)) {
        dataSet.ExtendedProperties.Remove(BatchAttrRelativeISTD);
      }
      dataSet.ExtendedProperties[BatchAttrRelativeISTD] = RelativeISTD;
      if (dataSet.ExtendedProperties.Contains(BatchAttrAuditTrail)) {
        dataSet.ExtendedProperties.Remove(BatchAttrAuditTrail);
      }
      dataSet.ExtendedProperties[BatchAttrAuditTrail] = AuditTrail;
      if (dataSet.ExtendedProperties.Contains(BatchAttrLibraryPathFileName)) {
        dataSet.ExtendedProperties.Remove(BatchAttrLibraryPathFileName);
      }
      // A null string property is stored as a null value under its key, and
      // LoadLibraryPathFileName casts it back to null.
      dataSet.ExtendedProperties[BatchAttrLibraryPathFileName] = LibraryPathFileName;
      if (dataSet.ExtendedProperties.Contains(BatchAttrCCMaximumElapsedTimeInHours)) {
        dataSet.ExtendedProperties.Remove(BatchAttrCCMaximumElapsedTimeInHours);
      }
      dataSet.ExtendedProperties[BatchAttrCCMaximumElapsedTimeInHours] = CCMaximumElapsedTimeInHours;
      if (dataSet.ExtendedProperties.Contains(BatchAttrBracketingType)) {
        dataSet.ExtendedProperties.Remove(BatchAttrBracketingType);
      }
      dataSet.ExtendedProperties[BatchAttrBracketingType] = BracketingType;
      if (dataSet.ExtendedProperties.Contains(BatchAttrStandardAddition)) {
        dataSet.ExtendedProperties.Remove(BatchAttrStandardAddition);
      }
      dataSet.ExtendedProperties[BatchAttrStandardAddition] = StandardAddition;
      if (dataSet.ExtendedProperties.Contains(BatchAttrDynamicBackgroundSubtraction)) {
        dataSet.ExtendedProperties.Remove(BatchAttrDynamicBackgroundSubtraction);
      }
      dataSet.ExtendedProperties[BatchAttrDynamicBackgroundSubtraction] = DynamicBackgroundSubtraction;
      if (dataSet.ExtendedProperties.Contains(BatchAttrBatchDataPathFileName)) {
        dataSet.ExtendedProperties.Remove(BatchAttrBatchDataPathFileName);
      }
      dataSet.ExtendedProperties[BatchAttrBatchDataPathFileName] = BatchDataPathFileName;
      if (dataSet.ExtendedProperties.Contains(BatchAttrBatchName)) {
        dataSet.ExtendedProperties.Remove(BatchAttrBatchName);
      }
      dataSet.ExtendedProperties[BatchAttrBatchName] = BatchName;
      if (dataSet.ExtendedProperties.Contains(BatchAttrDAMethodPathFileNameOrigin)) {
        dataSet.ExtendedProperties.Remove(BatchAttrDAMethodPathFileNameOrigin);
      }
      dataSet.ExtendedProperties[BatchAttrDAMethodPathFileNameOrigin] = DAMethodPathFileNameOrigin;
      if (dataSet.ExtendedProperties.Contains(BatchAttrAnalystName)) {
        dataSet.ExtendedProperties.Remove(BatchAttrAnalystName);
      }
      dataSet.ExtendedProperties[BatchAttrAnalystName] = AnalystName;
      if (dataSet.ExtendedProperties.Contains(BatchAttrReportGeneratorName)) {
        dataSet.ExtendedProperties.Remove(BatchAttrReportGeneratorName);
      }
      dataSet.ExtendedProperties[BatchAttrReportGeneratorName] = ReportGeneratorName;
      if (dataSet.ExtendedProperties.Contains(BatchAttrAnalysisTimeStamp)) {
        dataSet.ExtendedProperties.Remove(BatchAttrAnalysisTimeStamp);
      }
      // DateTimes are stored boxed as DateTime, not as the XML text, so their Kind and ticks pass
      // unchanged through an apply-then-load round trip.
      dataSet.ExtendedProperties[BatchAttrAnalysisTimeStamp] = AnalysisTimeStamp;
      if (dataSet.ExtendedProperties.Contains(BatchAttrDAMethodLastAppliedTimeStamp)) {
        dataSet.ExtendedProperties.Remove(BatchAttrDAMethodLastAppliedTimeStamp);
      }
      dataSet.ExtendedProperties[BatchAttrDAMethodLastAppliedTimeStamp] = DAMethodLastAppliedTimeStamp;
      if (dataSet.ExtendedProperties.Contains(BatchAttrCalibrationLastUpdatedTimeStamp)) {
        dataSet.ExtendedProperties.Remove(BatchAttrCalibrationLastUpdatedTimeStamp);
      }
      dataSet.ExtendedProperties[BatchAttrCalibrationLastUpdatedTimeStamp] = CalibrationLastUpdatedTimeStamp;
      if (dataSet.ExtendedProperties.Contains(BatchAttrReportGenerationStartedTimeStamp)) {
        dataSet.ExtendedProperties.Remove(BatchAttrReportGenerationStartedTimeStamp);
      }
      dataSet.ExtendedProperties[BatchAttrReportGenerationStartedTimeStamp] = ReportGenerationStartedTimeStamp;
      if (dataSet.ExtendedProperties.Contains(BatchAttrReportResultsDataPathFileName)) {
        dataSet.ExtendedProperties.Remove(BatchAttrReportResultsDataPathFileName);
      }
      dataSet.ExtendedProperties[BatchAttrReportResultsDataPathFileName] = ReportResultsDataPathFileName;
    }

    #region ICloneable implementation

    /// <summary>
    /// Clone method for BatchAttributes
    /// </summary>
    /// <returns></returns>
    public object Clone() {
      // Shallow copy. Strings and DateTimes need no deep copy, but the event backing fields are
      // copied too, so handlers subscribed to the original are also called when the clone's
      // StandardAddition or DynamicBackgroundSubtraction setter runs.
      return MemberwiseClone() ;
    }

    #endregion

    #region ExtendedProperty load methods

    /// <summary>
    /// Pattern shared by every loader below: act only if the key exists, unbox to the field's exact
    /// type, and on any exception log a trace warning and keep the field's current value.
    /// </summary>
    private void LoadSchemaVersion(DataSet dataSet) {
      if (dataSet.ExtendedProperties.Contains(BatchAttrSchemaVersion)) {
        try {
          // This is an unboxing cast, not a conversion. Only a boxed int works; a boxed long or a
          // string "65547" throws InvalidCastException, and the catch handles it.
          schemaVersion = (int)dataSet.ExtendedProperties[BatchAttrSchemaVersion];
        }
        catch (Exception) {
          // The failing value is put in the message with ToString so the log shows what was
          // stored. The field keeps its previous value, either its default or whatever an earlier
          // read set.
          Trace.WriteLineIf(ts.TraceWarning, "Failed to parse SchemaVersion attribute = " + dataSet.ExtendedProperties[BatchAttrSchemaVersion].ToString(), CatWarning);
        }
      }
    }

    private void LoadDataVersion(DataSet dataSet) {
      if (dataSet.ExtendedProperties.Contains(BatchAttrDataVersion)) {
        try {
          // If this fails, dataVersion keeps its old value, for example -1, so the next WriteXml
          // writes 0.
          dataVersion = (int)dataSet.ExtendedProperties[BatchAttrDataVersion];
        }
        catch (Exception) {
          Trace.WriteLineIf(ts.TraceWarning, "Failed to parse DataVersion attribute = " + dataSet.ExtendedProperties[BatchAttrDataVersion].ToString(), CatWarning);
        }
      }
    }

    private void LoadBatchState(DataSet dataSet) {
      if (dataSet.ExtendedProperties.Contains(BatchAttrBatchState)) {
        try {
          batchState = (BatchState)dataSet.ExtendedProperties[BatchAttrBatchState];
        }
        catch (Exception) {
          Trace.WriteLineIf(ts.TraceWarning, "Failed to parse BatchState attribute = " + dataSet.ExtendedProperties[BatchAttrBatchState].ToString(), CatWarning);
        }
      }
    }

    private void LoadReferenceWindow(DataSet dataSet) {
      if (dataSet.ExtendedProperties.Contains(BatchAttrReferenceWindow)) {
        try {
          // Needs a boxed double exactly. A value stored as the int 80 would fail, and
          // referenceWindow would stay at its previous value, such as the default 80.
          referenceWindow = (double)dataSet.ExtendedProperties[BatchAttrReferenceWindow];
        }
        catch (Exception) {
          Trace.WriteLineIf(ts.TraceWarning, "Failed to parse ReferenceWindow attribute = " + dataSet.ExtendedProperties[BatchAttrReferenceWindow].ToString(), CatWarning);
        }
      }
    }

    private void LoadReferenceWindowPercentOrMinutes(DataSet dataSet) {
      if (dataSet.ExtendedProperties.Contains(BatchAttrReferenceWindowPercentOrMinutes)) {
        try {
          // Unboxes straight to RTRecognitionWindowUnits, which matches what
          // ApplyToExtendedProperties stores. A string such as the XML text form is rejected here,
          // not parsed.
          referenceWindowPercentOrMinutes = (RTRecognitionWindowUnits)dataSet.ExtendedProperties[BatchAttrReferenceWindowPercentOrMinutes];
        }
        catch (Exception) {
          Trace.WriteLineIf(ts.TraceWarning, "Failed to parse ReferenceWindowPercentOrMinutes attribute = " + dataSet.ExtendedProperties[BatchAttrReferenceWindowPercentOrMinutes].ToString(), CatWarning);
        }
      }
    }

    private void LoadNonReferenceWindow(DataSet dataSet) {
      if (dataSet.ExtendedProperties.Contains(BatchAttrNonReferenceWindow)) {
        try {
          nonReferenceWindow = (double)dataSet.ExtendedProperties[BatchAttrNonReferenceWindow];
        }
        catch (Exception) {
          Trace.WriteLineIf(ts.TraceWarning, "Failed to parse NonReferenceWindow attribute = " + dataSet.ExtendedProperties[BatchAttrNonReferenceWindow].ToString(), CatWarning);
        }
      }
    }

    private void LoadNonReferenceWindowPercentOrMinutes(DataSet dataSet) {
      if (dataSet.ExtendedProperties.Contains(BatchAttrNonReferenceWindowPercentOrMinutes)) {
        try {
          nonReferenceWindowPercentOrMinutes = (RTRecognitionWindowUnits)dataSet.ExtendedProperties[BatchAttrNonReferenceWindowPercentOrMinutes];
        }
        catch (Exception) {
          Trace.WriteLineIf(ts.TraceWarning, "Failed to parse NonReferenceWindowPercentOrMinutes attribute = " + dataSet.ExtendedProperties[BatchAttrNonReferenceWindowPercentOrMinutes].ToString(), CatWarning);
        }
      }
    }

    private void LoadCorrelationWindow(DataSet dataSet) {
      if (dataSet.ExtendedProperties.Contains(BatchAttrCorrelationWindow)) {
        try {
          correlationWindow = (double)dataSet.ExtendedProperties[BatchAttrCorrelationWindow];
        }
        catch (Exception) {
          Trace.WriteLineIf(ts.TraceWarning, "Failed to parse CorrelationWindow attribute = " + dataSet.ExtendedProperties[BatchAttrCorrelationWindow].ToString(), CatWarning);
        }
      }
    }

    private void LoadApplyMultiplierTarget(DataSet dataSet) {
      if (dataSet.ExtendedProperties.Contains(BatchAttrApplyMultiplierTarget)) {
        try {
          // Needs a boxed bool; text such as "true" throws and leaves the flag at its old value,
          // which for this one starts as true.
          applyMultiplierTarget = (bool)dataSet.ExtendedProperties[BatchAttrApplyMultiplierTarget];
        }
        catch (Exception) {
          Trace.WriteLineIf(ts.TraceWarning, "Failed to parse ApplyMultiplierTarget attribute = " + dataSet.ExtendedProperties[BatchAttrApplyMultiplierTarget].ToString(), CatWarning);
        }
      }
    }

    private void LoadApplyMultiplierSurrogate(DataSet dataSet) {
      if (dataSet.ExtendedProperties.Contains(BatchAttrApplyMultiplierSurrogate)) {
        try {
          applyMultiplierSurrogate = (bool)dataSet.ExtendedProperties[BatchAttrApplyMultiplierSurrogate];
        }
        catch (Exception) {
          Trace.WriteLineIf(ts.TraceWarning, "Failed to parse ApplyMultiplierSurrogate attribute = " + dataSet.ExtendedProperties[BatchAttrApplyMultiplierSurrogate].ToString(), CatWarning);
        }
      }
    }

    private void LoadApplyMultiplierISTD(DataSet dataSet) {
      if (dataSet.ExtendedProperties.Contains(BatchAttrApplyMultiplierISTD)) {
        try {
          applyMultiplierISTD = (bool)dataSet.ExtendedProperties[BatchAttrApplyMultiplierISTD];
        }
        catch (Exception) {
          Trace.WriteLineIf(ts.TraceWarning, "Failed to parse ApplyMultiplierISTD attribute = " + dataSet.ExtendedProperties[BatchAttrApplyMultiplierISTD].ToString(), CatWarning);
        }
      }
    }

    private void LoadIgnorePeaksNotFound(DataSet dataSet) {
      if (dataSet.ExtendedProperties.Contains(BatchAttrIgnorePeaksNotFound)) {
        try {
          ignorePeaksNotFound = (bool)dataSet.ExtendedProperties[BatchAttrIgnorePeaksNotFound];
        }
        catch (Exception) {
          Trace.WriteLineIf(ts.TraceWarning, "Failed to parse IgnorePeaksNotFound attribute = " + dataSet.ExtendedProperties[BatchAttrIgnorePeaksNotFound].ToString(), CatWarning);
        }
      }
    }

    private void LoadAuditTrail(DataSet dataSet) {
      if (dataSet.ExtendedProperties.Contains(BatchAttrAuditTrail)) {
        try {
          auditTrail = (bool)dataSet.ExtendedProperties[BatchAttrAuditTrail];
        }
        catch (Exception) {
          Trace.WriteLineIf(ts.TraceWarning, "Failed to parse AuditTrail attribute = " + dataSet.ExtendedProperties[BatchAttrAuditTrail].ToString(), CatWarning);
        }
      }
    }

    private void LoadRelativeISTD(DataSet dataSet) {
      if (dataSet.ExtendedProperties.Contains(BatchAttrRelativeISTD)) {
        try {
          relativeISTD = (bool)dataSet.ExtendedProperties[BatchAttrRelativeISTD];
        }
        catch (Exception) {
          Trace.WriteLineIf(ts.TraceWarning, "Failed to parse RelativeISTD attribute = " + dataSet.ExtendedProperties[BatchAttrRelativeISTD].ToString(), CatWarning);
        }
      }
    }

    private void LoadLibraryPathFileName(DataSet dataSet) {
      if (dataSet.ExtendedProperties.Contains(BatchAttrLibraryPathFileName)) {
        try {
          // A string cast accepts null, so an entry holding null clears the field without a
          // warning. Any non-string value throws and is logged.
          libraryPathFileName = (string)dataSet.ExtendedProperties[BatchAttrLibraryPathFileName];
        }
        catch (Exception) {
          // The string loaders join the value straight into the message without calling ToString.
          Trace.WriteLineIf(ts.TraceWarning, "Failed to parse LibraryPathFileName attribute = " + dataSet.ExtendedProperties[BatchAttrLibraryPathFileName], CatWarning);
        }
      }
    }

    private void LoadCCMaximumElapsedTimeInHours(DataSet dataSet) {
      if (dataSet.ExtendedProperties.Contains(BatchAttrCCMaximumElapsedTimeInHours)) {
        try {
          // Same double-unboxing rule as the window loaders; a failed cast leaves
          // ccMaxElapsedTimeInHours at its old value, 0 on a new instance.
          ccMaxElapsedTimeInHours = (double)dataSet.ExtendedProperties[BatchAttrCCMaximumElapsedTimeInHours];
        }
        catch (Exception) {
          Trace.WriteLineIf(ts.TraceWarning, "Failed to parse CCMaximumElapsedTimeInHours attribute = " + dataSet.ExtendedProperties[BatchAttrCCMaximumElapsedTimeInHours].ToString(), CatWarning);
        }
      }
    }

    private void LoadBracketingType(DataSet dataSet) {
      if (dataSet.ExtendedProperties.Contains(BatchAttrBracketingType)) {
        try {
          bracketingType = (BracketingType)dataSet.ExtendedProperties[BatchAttrBracketingType];
        }
        catch (Exception) {
          Trace.WriteLineIf(ts.TraceWarning, "Failed to parse BracketingType attribute = " + dataSet.ExtendedProperties[BatchAttrBracketingType].ToString(), CatWarning);
        }
      }
    }

    private void LoadStandardAddition(DataSet dataSet) {
      if (dataSet.ExtendedProperties.Contains(BatchAttrStandardAddition)) {
        try {
          // Writes the field, not the property, so loading from a dataset does not raise
          // StandardAdditionChangeEvent.
          standardAddition = (bool)dataSet.ExtendedProperties[BatchAttrStandardAddition];
        }
        catch (Exception) {
          Trace.WriteLineIf(ts.TraceWarning, "Failed to parse StandardAddition attribute = " + dataSet.ExtendedProperties[BatchAttrStandardAddition].ToString(), CatWarning);
        }
      }
    }

    private void LoadDynamicBackgroundSubtraction(DataSet dataSet) {
      if (dataSet.ExtendedProperties.Contains(BatchAttrDynamicBackgroundSubtraction)) {
        try {
          // As with StandardAddition, a direct field write: BackgroundSubtractionChangeEvent is
          // not raised by loading.
          dynamicBackgroundSubtraction = (bool)dataSet.ExtendedProperties[BatchAttrDynamicBackgroundSubtraction];
        }
        catch (Exception) {
          Trace.WriteLineIf(ts.TraceWarning, "Failed to parse DynamicBackgroundSubtraction attribute = " + dataSet.ExtendedProperties[BatchAttrDynamicBackgroundSubtraction].ToString(), CatWarning);
        }
      }
    }

    private void LoadBatchName(DataSet dataSet) {
      if (dataSet.ExtendedProperties.Contains(BatchAttrBatchName)) {
        try {
          // Field assigned directly. Batch identity strings loaded this way are not checked, so
          // empty or null names pass through.
          batchName = (string)dataSet.ExtendedProperties[BatchAttrBatchName];
        }
        catch (Exception) {
          Trace.WriteLineIf(ts.TraceWarning, "Failed to parse BatchName attribute = " + dataSet.ExtendedProperties[BatchAttrBatchName], CatWarning);
        }
      }
    }

    private void LoadBatchDataPathFileName(DataSet dataSet) {
      if (dataSet.ExtendedProperties.Contains(BatchAttrBatchDataPathFileName)) {
        try {
          batchDataPathFileName = (string)dataSet.ExtendedProperties[BatchAttrBatchDataPathFileName];
        }
        catch (Exception) {
          Trace.WriteLineIf(ts.TraceWarning, "Failed to parse BatchDataPathFileName attribute = " + dataSet.ExtendedProperties[BatchAttrBatchDataPathFileName], CatWarning);
        }
      }
    }

    private void LoadDAMethodPathFileNameOrigin(DataSet dataSet) {
      if (dataSet.ExtendedProperties.Contains(BatchAttrDAMethodPathFileNameOrigin)) {
        try {
          daMethodPathFileNameOrigin = (string)dataSet.ExtendedProperties[BatchAttrDAMethodPathFileNameOrigin];
        }
        catch (Exception) {
          Trace.WriteLineIf(ts.TraceWarning, "Failed to parse DAMethodPathFileNameOrigin attribute = " + dataSet.ExtendedProperties[BatchAttrDAMethodPathFileNameOrigin], CatWarning);
        }
      }
    }

    private void LoadAnalystName(DataSet dataSet) {
      if (dataSet.ExtendedProperties.Contains(BatchAttrAnalystName)) {
        try {
          analystName = (string)dataSet.ExtendedProperties[BatchAttrAnalystName];
        }
        catch (Exception) {
          Trace.WriteLineIf(ts.TraceWarning, "Failed to parse AnalystName attribute = " + dataSet.ExtendedProperties[BatchAttrAnalystName], CatWarning);
        }
      }
    }

    private void LoadReportGeneratorName(DataSet dataSet) {
      if (dataSet.ExtendedProperties.Contains(BatchAttrReportGeneratorName)) {
        try {
          reportGeneratorName = (string)dataSet.ExtendedProperties[BatchAttrReportGeneratorName];
        }
        catch (Exception) {
          Trace.WriteLineIf(ts.TraceWarning, "Failed to parse ReportGeneratorName attribute = " + dataSet.ExtendedProperties[BatchAttrReportGeneratorName], CatWarning);
        }
      }
    }

    private void LoadAnalysisTimeStamp(DataSet dataSet) {
      if (dataSet.ExtendedProperties.Contains(BatchAttrAnalysisTimeStamp)) {
        try {
          // Needs a boxed DateTime. Text in the Local-mode form that WriteXml produces is a string
          // here and would be rejected, not parsed.
          analysisTimeStamp = (DateTime)dataSet.ExtendedProperties[BatchAttrAnalysisTimeStamp];
        }
        catch (Exception) {
          Trace.WriteLineIf(ts.TraceWarning, "Failed to parse AnalysisTimeStamp attribute = " + dataSet.ExtendedProperties[BatchAttrAnalysisTimeStamp].ToString(), CatWarning);
        }
      }
    }

    private void LoadDAMethodLastAppliedTimeStamp(DataSet dataSet) {
      if (dataSet.ExtendedProperties.Contains(BatchAttrDAMethodLastAppliedTimeStamp)) {
        try {
          daMethodLastAppliedTimeStamp = (DateTime)dataSet.ExtendedProperties[BatchAttrDAMethodLastAppliedTimeStamp];
        }
        catch (Exception) {
          Trace.WriteLineIf(ts.TraceWarning, "Failed to parse DAMethodLastAppliedTimeStamp attribute = " + dataSet.ExtendedProperties[BatchAttrDAMethodLastAppliedTimeStamp].ToString(), CatWarning);
        }
      }
    }

    private void LoadCalibrationLastUpdatedTimeStamp(DataSet dataSet) {
      if (dataSet.ExtendedProperties.Contains(BatchAttrCalibrationLastUpdatedTimeStamp)) {
        try {
          calibrationLastUpdatedTimeStamp = (DateTime)dataSet.ExtendedProperties[BatchAttrCalibrationLastUpdatedTimeStamp];
        }
        catch (Exception) {
          Trace.WriteLineIf(ts.TraceWarning, "Failed to parse CalibrationLastUpdatedTimeStamp attribute = " + dataSet.ExtendedProperties[BatchAttrCalibrationLastUpdatedTimeStamp].ToString(), CatWarning);
        }
      }
    }

    private void LoadReportGenerationStartedTimeStamp(DataSet dataSet) {
      if (dataSet.ExtendedProperties.Contains(BatchAttrReportGenerationStartedTimeStamp)) {
        try {
          reportGenerationStartedTimeStamp = (DateTime)dataSet.ExtendedProperties[BatchAttrReportGenerationStartedTimeStamp];
        }
        catch (Exception) {
          Trace.WriteLineIf(ts.TraceWarning, "Failed to parse ReportGenerationStartedTimeStamp attribute = " + dataSet.ExtendedProperties[BatchAttrReportGenerationStartedTimeStamp].ToString(), CatWarning);
        }
      }
    }

    private void LoadReportResultsDataPathFileName(DataSet dataSet) {
      if (dataSet.ExtendedProperties.Contains(BatchAttrReportResultsDataPathFileName)) {
        try {
          // Last field in the load sequence; like every loader, it is independent of the others'
          // success.
          reportResultsDataPathFileName = (string)dataSet.ExtendedProperties[BatchAttrReportResultsDataPathFileName];
        }
        catch (Exception) {
          Trace.WriteLineIf(ts.TraceWarning, "Failed to parse ReportResultsDataPathFileName attribute = " + dataSet.ExtendedProperties[BatchAttrReportResultsDataPathFileName], CatWarning);
        }
      }
    }

    #endregion

    #region events

    /// <summary>
    /// Raised only by the StandardAddition setter. The sender is this instance and the arguments
    /// are always EventArgs.Empty, so handlers read the new value from the sender.
    /// </summary>
    public event StandardAdditionChangedEventHandler StandardAdditionChangeEvent;
    /// <summary>
    /// Copies nothing and checks only for subscribers before invoking; with none attached, a set
    /// just updates the field.
    /// </summary>
    private void OnStandardAdditionChanged(string attrName) {
      if (StandardAdditionChangeEvent != null) {
        StandardAdditionChangeEvent(this, EventArgs.Empty);
      }
    }
    /// <summary>
    /// Raised only by the DynamicBackgroundSubtraction setter, with EventArgs.Empty; handlers read
    /// DynamicBackgroundSubtraction from the sender.
    /// </summary>
    public event BackgroundSubtractionChangedEventHandler BackgroundSubtractionChangeEvent;
    /// <summary>
    /// Same raise pattern as OnStandardAdditionChanged, invoked after the field already holds the
    /// new value.
    /// </summary>
    private void OnBackgroundSubtractionChanged(string attrName) {
      if (BackgroundSubtractionChangeEvent != null) {
        BackgroundSubtractionChangeEvent(this, EventArgs.Empty);
      }
    }
    #endregion events

  }
}
