/*
 * Gives typed, column-by-column access to two kinds of data rows: qualifier rows linked to a
 * target compound, and peak rows keyed by batch, sample, compound and peak IDs. Most properties
 * read or write one cell of their row through a column object held by the row's owning table,
 * unboxing the value on read and passing it to the DataRow indexer on write. Key columns are read
 * with a bare cast. The other columns catch the InvalidCastException that a DBNull cell causes and
 * rethrow it as a StrongTypingException, so callers test for null before reading and clear cells
 * explicitly. Qualifier rows also reach their parent compound row and their child peak-qualifier
 * rows through relations looked up by name on the table.
 */
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative {
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class QuantitationDataSet : global::System.Data.DataSet {
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class TargetQualifierRow : global::System.Data.DataRow {
            
            /// <summary>
            /// One of the key columns of a qualifier row. Its getter has no try block, so a DBNull
            /// cell surfaces as a plain InvalidCastException from the unboxing cast, not as a
            /// StrongTypingException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short CompoundID {
                get {
                    // Unboxing needs the cell to hold a boxed short exactly. A stored 5 comes back
                    // as (short)5, and no widening or narrowing conversion is applied on the way
                    // out.
                    return ((short)(this[this.tableTargetQualifier.CompoundIDColumn]));
                }
                set {
                    // Writing through the DataRow indexer runs the column's type checks and the
                    // row's change tracking, so an unchanged row that is attached to its table
                    // ends up with RowState Modified after the write.
                    this[this.tableTargetQualifier.CompoundIDColumn] = value;
                }
            }
            
            /// <summary>
            /// Second short key column of the qualifier row, read and written the same way as
            /// CompoundID. A DBNull cell here also throws directly from the cast.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short QualifierID {
                get {
                    return ((short)(this[this.tableTargetQualifier.QualifierIDColumn]));
                }
                set {
                    this[this.tableTargetQualifier.QualifierIDColumn] = value;
                }
            }
            
            /// <summary>
            /// Nullable flag column. The DebuggerNonUserCode attribute makes the debugger step over
            /// this accessor, so a StrongTypingException thrown here appears at the caller's line.
            /// Callers that may meet an unset cell call IsAreaSumNull before reading.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool AreaSum {
                get {
                    try {
                        // This cast is the step that fails on DBNull: DBNull.Value is not a bool,
                        // so the runtime raises InvalidCastException, which the catch below turns
                        // into the typed-data error.
                        return ((bool)(this[this.tableTargetQualifier.AreaSumColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        // The original InvalidCastException is passed as the inner exception, so a
                        // handler can still see the cast failure behind the message.
                        throw new global::System.Data.StrongTypingException("The value for column \'AreaSum\' in table \'TargetQualifier\' is DBNull.", e);
                    }
                }
                set {
                    // Assigning true or false replaces any DBNull in the cell. This setter accepts
                    // only a bool, so clearing the cell goes through SetAreaSumNull instead.
                    this[this.tableTargetQualifier.AreaSumColumn] = value;
                }
            }
            
            /// <summary>
            /// Same read pattern as AreaSum, for a double cell. A stored 20.0 comes back as 20.0,
            /// while a cleared cell throws instead of returning 0 or NaN.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double CollisionEnergy {
                get {
                    try {
                        return ((double)(this[this.tableTargetQualifier.CollisionEnergyColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CollisionEnergy\' in table \'TargetQualifier\' is DBNull.", e);
                    }
                }
                // No range check is made in this setter. Any double, including a negative value or
                // NaN, is handed to the row indexer unchanged.
                set {
                    this[this.tableTargetQualifier.CollisionEnergyColumn] = value;
                }
            }
            
            /// <summary>
            /// Stored and read independently of CollisionEnergy. Setting or clearing one of the two
            /// leaves the other untouched, and each has its own null test and null setter.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double CollisionEnergyDelta {
                get {
                    try {
                        return ((double)(this[this.tableTargetQualifier.CollisionEnergyDeltaColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CollisionEnergyDelta\' in table \'TargetQualifier\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetQualifier.CollisionEnergyDeltaColumn] = value;
                }
            }
            
            /// <summary>
            /// Nullable double cell with the same try/catch read path. Reading it right after
            /// SetFragmentorVoltageNull throws StrongTypingException until a new value is written.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double FragmentorVoltage {
                get {
                    try {
                        return ((double)(this[this.tableTargetQualifier.FragmentorVoltageColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FragmentorVoltage\' in table \'TargetQualifier\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetQualifier.FragmentorVoltageColumn] = value;
                }
            }
            
            /// <summary>
            /// Independent of FragmentorVoltage. This row never derives one value from the other,
            /// so code that needs both reads and null-checks each cell separately.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double FragmentorVoltageDelta {
                get {
                    try {
                        return ((double)(this[this.tableTargetQualifier.FragmentorVoltageDeltaColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FragmentorVoltageDelta\' in table \'TargetQualifier\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetQualifier.FragmentorVoltageDeltaColumn] = value;
                }
            }
            
            /// <summary>
            /// String cell read with a reference cast. A DBNull cell makes that cast fail too, so a
            /// cleared string column throws rather than returning null or an empty string.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string GraphicPeakQualifierChromatogram {
                get {
                    try {
                        return ((string)(this[this.tableTargetQualifier.GraphicPeakQualifierChromatogramColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'GraphicPeakQualifierChromatogram\' in table \'TargetQualifier\' is DB" +
                                "Null.", e);
                    }
                }
                set {
                    this[this.tableTargetQualifier.GraphicPeakQualifierChromatogramColumn] = value;
                }
            }
            
            /// <summary>
            /// Holds a single string. This row does no parsing or validation of its content, so
            /// readers get back exactly the text that was last assigned.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string IntegrationParameters {
                get {
                    try {
                        return ((string)(this[this.tableTargetQualifier.IntegrationParametersColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IntegrationParameters\' in table \'TargetQualifier\' is DBNull" +
                                ".", e);
                    }
                }
                set {
                    this[this.tableTargetQualifier.IntegrationParametersColumn] = value;
                }
            }
            
            /// <summary>
            /// Separate bool cell. Writing IntegrationParameters does not change it, so code that
            /// edits that string sets this flag itself if other logic depends on it.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IntegrationParametersModified {
                get {
                    try {
                        return ((bool)(this[this.tableTargetQualifier.IntegrationParametersModifiedColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IntegrationParametersModified\' in table \'TargetQualifier\' is " +
                                "DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetQualifier.IntegrationParametersModifiedColumn] = value;
                }
            }
            
            /// <summary>
            /// Nullable double cell, distinct from SelectedMZ. Writing one of the two never updates
            /// the other.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double MZ {
                get {
                    try {
                        return ((double)(this[this.tableTargetQualifier.MZColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MZ\' in table \'TargetQualifier\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetQualifier.MZColumn] = value;
                }
            }

            /// <summary>
            /// The left and right values are separate cells, and no ordering between them is
            /// enforced here. A row can hold left 0.5 and right 0.3 without any error being raised.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double MZExtractionWindowFilterLeft {
                get {
                    try {
                        return ((double)(this[this.tableTargetQualifier.MZExtractionWindowFilterLeftColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MZExtractionWindowFilterLeft\' in table \'TargetQualifier\' is " +
                                "DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetQualifier.MZExtractionWindowFilterLeftColumn] = value;
                }
            }
            
            /// <summary>
            /// Same read path as the left value. Clearing one side with its SetNull method leaves
            /// the other side readable.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double MZExtractionWindowFilterRight {
                get {
                    try {
                        return ((double)(this[this.tableTargetQualifier.MZExtractionWindowFilterRightColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MZExtractionWindowFilterRight\' in table \'TargetQualifier\' is" +
                                " DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetQualifier.MZExtractionWindowFilterRightColumn] = value;
                }
            }
            
            /// <summary>
            /// Text cell stored next to the two filter values. Nothing in this row ties the numbers
            /// to it, so changing this string does not rescale Left or Right.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string MZExtractionWindowUnits {
                get {
                    try {
                        return ((string)(this[this.tableTargetQualifier.MZExtractionWindowUnitsColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MZExtractionWindowUnits\' in table \'TargetQualifier\' is DBNull" +
                                ".", e);
                    }
                }
                set {
                    this[this.tableTargetQualifier.MZExtractionWindowUnitsColumn] = value;
                }
            }
            
            /// <summary>
            /// Kept in a string column apart from the numeric PeakFilterThresholdValue. This row
            /// never keeps the two in step, so either can be set, cleared or read on its own.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PeakFilterThreshold {
                get {
                    try {
                        return ((string)(this[this.tableTargetQualifier.PeakFilterThresholdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PeakFilterThreshold\' in table \'TargetQualifier\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetQualifier.PeakFilterThresholdColumn] = value;
                }
            }
            
            /// <summary>
            /// Double companion to the PeakFilterThreshold string. A value of 0 is a real stored
            /// value, distinct from a DBNull cell, which throws on read.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double PeakFilterThresholdValue {
                get {
                    try {
                        return ((double)(this[this.tableTargetQualifier.PeakFilterThresholdValueColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PeakFilterThresholdValue\' in table \'TargetQualifier\' is DBN" +
                                "ull.", e);
                    }
                }
                set {
                    this[this.tableTargetQualifier.PeakFilterThresholdValueColumn] = value;
                }
            }
            
            /// <summary>
            /// Maximum and minimum are independent cells. This row does not check that the minimum
            /// is at most the maximum, so a row with minimum 80 and maximum 20 is accepted as
            /// written.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double QualifierRangeMaximum {
                get {
                    try {
                        return ((double)(this[this.tableTargetQualifier.QualifierRangeMaximumColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'QualifierRangeMaximum\' in table \'TargetQualifier\' is DBNull" +
                                ".", e);
                    }
                }
                set {
                    this[this.tableTargetQualifier.QualifierRangeMaximumColumn] = value;
                }
            }
            
            /// <summary>
            /// Read and cleared separately from QualifierRangeMaximum. A caller that compares the
            /// two values checks both null states first, because either read may throw.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double QualifierRangeMinimum {
                get {
                    try {
                        return ((double)(this[this.tableTargetQualifier.QualifierRangeMinimumColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'QualifierRangeMinimum\' in table \'TargetQualifier\' is DBNull" +
                                ".", e);
                    }
                }
                set {
                    this[this.tableTargetQualifier.QualifierRangeMinimumColumn] = value;
                }
            }
            
            /// <summary>
            /// Message text cell. Like the other string columns, a cleared message throws on read,
            /// so display code that must tolerate a missing message tests IsQuantitationMessageNull
            /// first.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string QuantitationMessage {
                get {
                    try {
                        return ((string)(this[this.tableTargetQualifier.QuantitationMessageColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'QuantitationMessage\' in table \'TargetQualifier\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetQualifier.QuantitationMessageColumn] = value;
                }
            }
            
            /// <summary>
            /// Nullable double read through the shared try/catch path. No computation happens in
            /// this row; the getter returns whatever value was last written to the cell.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double RelativeResponse {
                get {
                    try {
                        return ((double)(this[this.tableTargetQualifier.RelativeResponseColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RelativeResponse\' in table \'TargetQualifier\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetQualifier.RelativeResponseColumn] = value;
                }
            }
            
            /// <summary>
            /// Independent double cell beside MZ. Assigning MZ leaves SelectedMZ unchanged, and
            /// each has its own null state.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double SelectedMZ {
                get {
                    try {
                        return ((double)(this[this.tableTargetQualifier.SelectedMZColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SelectedMZ\' in table \'TargetQualifier\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetQualifier.SelectedMZColumn] = value;
                }
            }
            
            /// <summary>
            /// Int32 cell, unlike the short key columns. Reading it unboxes to int, and assigning
            /// it accepts any int from int.MinValue to int.MaxValue.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ThresholdNumberOfPeaks {
                get {
                    try {
                        return ((int)(this[this.tableTargetQualifier.ThresholdNumberOfPeaksColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ThresholdNumberOfPeaks\' in table \'TargetQualifier\' is DBNul" +
                                "l.", e);
                    }
                }
                set {
                    this[this.tableTargetQualifier.ThresholdNumberOfPeaksColumn] = value;
                }
            }
            
            /// <summary>
            /// String cell with the usual typed read path. A cleared cell throws
            /// StrongTypingException rather than returning null.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Transition {
                get {
                    try {
                        return ((string)(this[this.tableTargetQualifier.TransitionColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Transition\' in table \'TargetQualifier\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetQualifier.TransitionColumn] = value;
                }
            }
            
            /// <summary>
            /// Nullable double. Reading a cleared cell throws, so a missing value can be told apart
            /// from a stored 0.0 only through IsUncertaintyNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double Uncertainty {
                get {
                    try {
                        return ((double)(this[this.tableTargetQualifier.UncertaintyColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Uncertainty\' in table \'TargetQualifier\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetQualifier.UncertaintyColumn] = value;
                }
            }
            
            /// <summary>
            /// Free text cell. This row applies no format or length rule to it beyond what the
            /// column itself enforces in the indexer.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string UserDefined {
                get {
                    try {
                        return ((string)(this[this.tableTargetQualifier.UserDefinedColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'UserDefined\' in table \'TargetQualifier\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetQualifier.UserDefinedColumn] = value;
                }
            }
            
            /// <summary>
            /// Looks up the relation by name on every access, then asks DataRow for the parent row
            /// in the compound table whose key matches this row's linking columns. When no compound
            /// row matches, the getter returns null.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public TargetCompoundRow TargetCompoundRowParent {
                get {
                    // The cast to TargetCompoundRow relies on the parent table producing rows of
                    // that typed class.
                    return ((TargetCompoundRow)(this.GetParentRow(this.Table.ParentRelations["FK_TargetCompound_TargetQualifier"])));
                }
                set {
                    // SetParentRow copies the parent's key values into this row's linking columns.
                    // Assigning a compound row therefore rewrites this row's own cells rather than
                    // storing a reference to the other row.
                    this.SetParentRow(value, this.Table.ParentRelations["FK_TargetCompound_TargetQualifier"]);
                }
            }
            
            /// <summary>
            /// Pairs with the AreaSum getter: when this returns true, that getter would throw, so
            /// test here before reading.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAreaSumNull() {
                // DataRow.IsNull checks whether the cell holds DBNull. A new row whose column
                // default is DBNull and that was never assigned therefore counts as null.
                return this.IsNull(this.tableTargetQualifier.AreaSumColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAreaSumNull() {
                // Convert.DBNull is the same object as DBNull.Value. The typed setter accepts only
                // bool, so storing DBNull this way is how the cell is cleared.
                this[this.tableTargetQualifier.AreaSumColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Worked case: after SetCollisionEnergyNull this returns true; after assigning
            /// CollisionEnergy = 15.0 it returns false and the getter yields 15.0.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCollisionEnergyNull() {
                return this.IsNull(this.tableTargetQualifier.CollisionEnergyColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCollisionEnergyNull() {
                // Clearing goes through the same indexer as the typed setter, so column-change
                // events and row-state tracking apply to it as well.
                this[this.tableTargetQualifier.CollisionEnergyColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCollisionEnergyDeltaNull() {
                return this.IsNull(this.tableTargetQualifier.CollisionEnergyDeltaColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCollisionEnergyDeltaNull() {
                this[this.tableTargetQualifier.CollisionEnergyDeltaColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// After SetFragmentorVoltageNull, this returns true and the FragmentorVoltage getter
            /// throws until a new value is written.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFragmentorVoltageNull() {
                return this.IsNull(this.tableTargetQualifier.FragmentorVoltageColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFragmentorVoltageNull() {
                this[this.tableTargetQualifier.FragmentorVoltageColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFragmentorVoltageDeltaNull() {
                return this.IsNull(this.tableTargetQualifier.FragmentorVoltageDeltaColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFragmentorVoltageDeltaNull() {
                this[this.tableTargetQualifier.FragmentorVoltageDeltaColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// A string cell holding an empty string is not null: this returns false for "", and
            /// true only for DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsGraphicPeakQualifierChromatogramNull() {
                return this.IsNull(this.tableTargetQualifier.GraphicPeakQualifierChromatogramColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetGraphicPeakQualifierChromatogramNull() {
                this[this.tableTargetQualifier.GraphicPeakQualifierChromatogramColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIntegrationParametersNull() {
                return this.IsNull(this.tableTargetQualifier.IntegrationParametersColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIntegrationParametersNull() {
                this[this.tableTargetQualifier.IntegrationParametersColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Reports the null state of the flag itself. A false result means the cell holds true
            /// or false, not that the flag is false.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIntegrationParametersModifiedNull() {
                return this.IsNull(this.tableTargetQualifier.IntegrationParametersModifiedColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIntegrationParametersModifiedNull() {
                this[this.tableTargetQualifier.IntegrationParametersModifiedColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Callers reading MZ in a loop over many rows call this first so that one unset row
            /// does not abort the whole loop with StrongTypingException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMZNull() {
                return this.IsNull(this.tableTargetQualifier.MZColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMZNull() {
                this[this.tableTargetQualifier.MZColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Each filter side has its own null test, so a row may have a left value and a DBNull
            /// right value at the same time.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMZExtractionWindowFilterLeftNull() {
                return this.IsNull(this.tableTargetQualifier.MZExtractionWindowFilterLeftColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMZExtractionWindowFilterLeftNull() {
                this[this.tableTargetQualifier.MZExtractionWindowFilterLeftColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMZExtractionWindowFilterRightNull() {
                return this.IsNull(this.tableTargetQualifier.MZExtractionWindowFilterRightColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMZExtractionWindowFilterRightNull() {
                this[this.tableTargetQualifier.MZExtractionWindowFilterRightColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMZExtractionWindowUnitsNull() {
                return this.IsNull(this.tableTargetQualifier.MZExtractionWindowUnitsColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMZExtractionWindowUnitsNull() {
                this[this.tableTargetQualifier.MZExtractionWindowUnitsColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Tests only the string threshold cell. The numeric PeakFilterThresholdValue cell has
            /// its own test below.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPeakFilterThresholdNull() {
                return this.IsNull(this.tableTargetQualifier.PeakFilterThresholdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPeakFilterThresholdNull() {
                this[this.tableTargetQualifier.PeakFilterThresholdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPeakFilterThresholdValueNull() {
                return this.IsNull(this.tableTargetQualifier.PeakFilterThresholdValueColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPeakFilterThresholdValueNull() {
                this[this.tableTargetQualifier.PeakFilterThresholdValueColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Together with IsQualifierRangeMinimumNull, this tells whether both range bounds are
            /// present before code compares them.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsQualifierRangeMaximumNull() {
                return this.IsNull(this.tableTargetQualifier.QualifierRangeMaximumColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetQualifierRangeMaximumNull() {
                this[this.tableTargetQualifier.QualifierRangeMaximumColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsQualifierRangeMinimumNull() {
                return this.IsNull(this.tableTargetQualifier.QualifierRangeMinimumColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetQualifierRangeMinimumNull() {
                this[this.tableTargetQualifier.QualifierRangeMinimumColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsQuantitationMessageNull() {
                return this.IsNull(this.tableTargetQualifier.QuantitationMessageColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetQuantitationMessageNull() {
                this[this.tableTargetQualifier.QuantitationMessageColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Returns true for a cleared RelativeResponse. A stored 0.0 returns false, which keeps
            /// "no response" distinct from "zero response".
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRelativeResponseNull() {
                return this.IsNull(this.tableTargetQualifier.RelativeResponseColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRelativeResponseNull() {
                this[this.tableTargetQualifier.RelativeResponseColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSelectedMZNull() {
                return this.IsNull(this.tableTargetQualifier.SelectedMZColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSelectedMZNull() {
                this[this.tableTargetQualifier.SelectedMZColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Null test for the Int32 cell. It returns false for any stored int, including 0 and
            /// negative counts.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsThresholdNumberOfPeaksNull() {
                return this.IsNull(this.tableTargetQualifier.ThresholdNumberOfPeaksColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetThresholdNumberOfPeaksNull() {
                this[this.tableTargetQualifier.ThresholdNumberOfPeaksColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTransitionNull() {
                return this.IsNull(this.tableTargetQualifier.TransitionColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTransitionNull() {
                this[this.tableTargetQualifier.TransitionColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Returns true only for DBNull. A stored NaN is a double value, not DBNull, so it
            /// returns false.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsUncertaintyNull() {
                return this.IsNull(this.tableTargetQualifier.UncertaintyColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetUncertaintyNull() {
                this[this.tableTargetQualifier.UncertaintyColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsUserDefinedNull() {
                return this.IsNull(this.tableTargetQualifier.UserDefinedColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetUserDefinedNull() {
                // Clearing this text writes DBNull, not an empty string. Afterwards
                // IsUserDefinedNull returns true and the getter throws.
                this[this.tableTargetQualifier.UserDefinedColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Returns the peak-qualifier rows whose linking columns match this row's key, through
            /// the named child relation. When nothing matches, the array is empty.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public PeakQualifierRow[] GetPeakQualifierRows() {
                // The name lookup yields null when the table has no relation by that name. The
                // method then returns an empty array rather than throwing, so callers can loop
                // over the result without a null check.
                if ((this.Table.ChildRelations["FK_TargetQualifier_PeakQualifier"] == null)) {
                    return new PeakQualifierRow[0];
                }
                else {
                    // The array cast needs GetChildRows to have produced an array whose real
                    // element type is PeakQualifierRow. Array casts reinterpret the array and do
                    // not convert its elements one by one.
                    return ((PeakQualifierRow[])(base.GetChildRows(this.Table.ChildRelations["FK_TargetQualifier_PeakQualifier"])));
                }
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class PeakRow : global::System.Data.DataRow {
            
            /// <summary>
            /// Typed view of this row's table, set once in the constructor and read by every
            /// property below to reach its column objects without casting Table again.
            /// </summary>
            private PeakDataTable tablePeak;
            
            /// <summary>
            /// Only code in the same assembly can call this constructor, so peak rows are created
            /// through their table, which supplies the DataRowBuilder.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal PeakRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                // The cast throws InvalidCastException if the row is being built for a table that
                // is not a PeakDataTable, so a PeakRow cannot be created for any other table.
                this.tablePeak = ((PeakDataTable)(this.Table));
            }
            
            /// <summary>
            /// First of four short key columns (batch, sample, compound and peak IDs) read with a
            /// bare cast. A DBNull in any of them throws InvalidCastException directly.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short BatchID {
                get {
                    return ((short)(this[this.tablePeak.BatchIDColumn]));
                }
                set {
                    this[this.tablePeak.BatchIDColumn] = value;
                }
            }
            
            /// <summary>
            /// Short key column. Reading unboxes to short, so only values from -32768 to 32767 can
            /// ever come back.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short SampleID {
                get {
                    return ((short)(this[this.tablePeak.SampleIDColumn]));
                }
                set {
                    this[this.tablePeak.SampleIDColumn] = value;
                }
            }
            
            /// <summary>
            /// Same name as the qualifier row's CompoundID, but read through this row's own table
            /// column rather than the qualifier table's.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short CompoundID {
                get {
                    return ((short)(this[this.tablePeak.CompoundIDColumn]));
                }
                set {
                    this[this.tablePeak.CompoundIDColumn] = value;
                }
            }
            
            /// <summary>
            /// The setter takes a short, so a caller holding an int ID has to narrow it explicitly
            /// before assigning; 40000 would not fit the short range.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short PeakID {
                get {
                    return ((short)(this[this.tablePeak.PeakIDColumn]));
                }
                set {
                    this[this.tablePeak.PeakIDColumn] = value;
                }
            }
            
            /// <summary>
            /// First nullable column of the peak row. From here on, every getter wraps its cast and
            /// rethrows a DBNull failure as StrongTypingException naming the Peak table.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double Accuracy {
                get {
                    try {
                        return ((double)(this[this.tablePeak.AccuracyColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Accuracy\' in table \'Peak\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeak.AccuracyColumn] = value;
                }
            }
            
            /// <summary>
            /// A cleared Area throws on read rather than returning 0, so a peak with no area is
            /// told apart from one with area 0 only through DataRow.IsNull on this column.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double Area {
                get {
                    try {
                        return ((double)(this[this.tablePeak.AreaColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Area\' in table \'Peak\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeak.AreaColumn] = value;
                }
            }
            
            /// <summary>
            /// Independent double cell. Writing Area does not update it, and this row computes
            /// nothing from either value.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double AreaCorrectionResponse {
                get {
                    try {
                        return ((double)(this[this.tablePeak.AreaCorrectionResponseColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'AreaCorrectionResponse\' in table \'Peak\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeak.AreaCorrectionResponseColumn] = value;
                }
            }
            
            /// <summary>
            /// String cell with the same typed read path. No parsing of its content happens in this
            /// row.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string BaselineDraw {
                get {
                    try {
                        return ((string)(this[this.tablePeak.BaselineDrawColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'BaselineDraw\' in table \'Peak\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeak.BaselineDrawColumn] = value;
                }
            }
            
            /// <summary>
            /// BaselineEnd and BaselineStart are separate cells with no ordering check here, so a
            /// start of 5.2 with an end of 4.9 is stored as given.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double BaselineEnd {
                get {
                    try {
                        return ((double)(this[this.tablePeak.BaselineEndColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'BaselineEnd\' in table \'Peak\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeak.BaselineEndColumn] = value;
                }
            }
            
            /// <summary>
            /// Nullable double read and written like the other measurement cells; no range check on
            /// write.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double BaselineStandardDeviation {
                get {
                    try {
                        return ((double)(this[this.tablePeak.BaselineStandardDeviationColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'BaselineStandardDeviation\' in table \'Peak\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeak.BaselineStandardDeviationColumn] = value;
                }
            }
            
            /// <summary>
            /// Read independently of BaselineEnd. Code that needs both checks each cell's null
            /// state before reading, since either read may throw.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double BaselineStart {
                get {
                    try {
                        return ((double)(this[this.tablePeak.BaselineStartColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'BaselineStart\' in table \'Peak\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeak.BaselineStartColumn] = value;
                }
            }
            
            /// <summary>
            /// Double cell, held apart from both the string EstimatedConcentration and the double
            /// FinalConcentration; none is derived from another in this row.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double CalculatedConcentration {
                get {
                    try {
                        return ((double)(this[this.tablePeak.CalculatedConcentrationColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CalculatedConcentration\' in table \'Peak\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeak.CalculatedConcentrationColumn] = value;
                }
            }
            
            /// <summary>
            /// Stored as text, unlike the double-valued concentration columns beside it, so
            /// comparing it with them numerically means parsing it first.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string EstimatedConcentration {
                get {
                    try {
                        return ((string)(this[this.tablePeak.EstimatedConcentrationColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'EstimatedConcentration\' in table \'Peak\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeak.EstimatedConcentrationColumn] = value;
                }
            }
            
            /// <summary>
            /// Separate cell from CalculatedConcentration. Assigning one leaves the other
            /// unchanged, so both must be written if both are to hold the same number.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double FinalConcentration {
                get {
                    try {
                        return ((double)(this[this.tablePeak.FinalConcentrationColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FinalConcentration\' in table \'Peak\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeak.FinalConcentrationColumn] = value;
                }
            }
            
            /// <summary>
            /// Nullable double; a cleared cell throws on read instead of returning 0.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double FullWidthHalfMaximum {
                get {
                    try {
                        return ((double)(this[this.tablePeak.FullWidthHalfMaximumColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FullWidthHalfMaximum\' in table \'Peak\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeak.FullWidthHalfMaximumColumn] = value;
                }
            }
            
            /// <summary>
            /// Int32 cell, not short like the key columns, so reading it unboxes to int.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int GroupNumber {
                get {
                    try {
                        return ((int)(this[this.tablePeak.GroupNumberColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'GroupNumber\' in table \'Peak\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeak.GroupNumberColumn] = value;
                }
            }
            
            /// <summary>
            /// Nullable double read through the shared try/catch path. A cleared Height throws,
            /// which keeps it distinct from a stored 0.0.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double Height {
                get {
                    try {
                        return ((double)(this[this.tablePeak.HeightColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Height\' in table \'Peak\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeak.HeightColumn] = value;
                }
            }
            
            /// <summary>
            /// Nullable double stored as given, with no check against the baseline start or end
            /// values.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double IntegrationEndTime {
                get {
                    try {
                        return ((double)(this[this.tablePeak.IntegrationEndTimeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IntegrationEndTime\' in table \'Peak\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeak.IntegrationEndTimeColumn] = value;
                }
            }
            
            /// <summary>
            /// Holds several flags as one string. This row neither splits nor checks them, so
            /// readers receive exactly the text that was last assigned.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string IntegrationMetricQualityFlags {
                get {
                    try {
                        return ((string)(this[this.tablePeak.IntegrationMetricQualityFlagsColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IntegrationMetricQualityFlags\' in table \'Peak\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeak.IntegrationMetricQualityFlagsColumn] = value;
                }
            }
        }
    }
}

#pragma warning restore 1591
