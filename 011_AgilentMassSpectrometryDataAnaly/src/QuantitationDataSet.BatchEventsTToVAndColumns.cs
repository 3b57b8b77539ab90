/*
 * Gives the typed Batch table per-column change notifications, its constructors, typed column and
 * row access, and row insertion, lookup and cloning. Each per-column event keeps its own delegate
 * field and copies the combined delegate into one of two dictionaries keyed by column name. The
 * OnColumnChanging and OnColumnChanged overrides look the changed column up in those dictionaries
 * and invoke whatever is stored there. The dictionaries are built in BeginInit or in the
 * serialization constructor, so they must exist before any subscription or column change. Rows are
 * added by position through ItemArray and found by the two-part key of BatchID then SampleID.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    public partial class QuantitationDataSet : DataSet
    {
        public partial class BatchDataTable : TypedTableBase<BatchRow>
        {
            /// <summary>
            /// Paired Changing and Changed events exist for TotalSampleAmount, TrayName,
            /// UserDefined, UserDefined1 through UserDefined9 and Vial, all built the same way.
            /// None of them is raised directly; OnColumnChanging and OnColumnChanged reach them
            /// only through the dictionaries.
            /// </summary>
            public event DataColumnChangeEventHandler TotalSampleAmountChanging
            {
                add
                {
                    // The handler is combined into the field first and then the whole delegate is
                    // stored, so the dictionary always holds the current multicast chain. Example:
                    // adding h1 then h2 leaves both the field and the entry equal to h1 plus h2,
                    // which are invoked in that order.
                    _TotalSampleAmountChanging += value;
                    // The key must equal the column's ColumnName exactly, because dispatch looks
                    // up e.Column.ColumnName using the dictionary's default ordinal,
                    // case-sensitive comparison. If the key does not match, the handlers are kept
                    // but never called. If the dictionary was never created, this line throws
                    // NullReferenceException.
                    _changingDelegateTable["TotalSampleAmount"] = _TotalSampleAmountChanging;
                }
                remove
                {
                    // Removing the last handler leaves the field null, and that null is stored
                    // instead of the key being deleted. The entry therefore stays with a null
                    // value, which the dispatch code skips. Removing a handler that was never
                    // added leaves the chain as it was.
                    _TotalSampleAmountChanging -= value;
                    _changingDelegateTable["TotalSampleAmount"] = _TotalSampleAmountChanging;
                }
            }

            /// <summary>
            /// Changed handlers are kept in a separate dictionary from Changing handlers, so the
            /// same column name can hold a different chain in each.
            /// </summary>
            public event DataColumnChangeEventHandler TotalSampleAmountChanged
            {
                add
                {
                    _TotalSampleAmountChanged += value;
                    // Changed handlers run after the new value has been stored, so reading the row
                    // inside one returns the new value.
                    _changedDelegateTable["TotalSampleAmount"] = _TotalSampleAmountChanged;
                }
                remove
                {
                    _TotalSampleAmountChanged -= value;
                    _changedDelegateTable["TotalSampleAmount"] = _TotalSampleAmountChanged;
                }
            }

            public event DataColumnChangeEventHandler TrayNameChanging
            {
                add
                {
                    _TrayNameChanging += value;
                    _changingDelegateTable["TrayName"] = _TrayNameChanging;
                }
                remove
                {
                    _TrayNameChanging -= value;
                    _changingDelegateTable["TrayName"] = _TrayNameChanging;
                }
            }

            public event DataColumnChangeEventHandler TrayNameChanged
            {
                add
                {
                    _TrayNameChanged += value;
                    _changedDelegateTable["TrayName"] = _TrayNameChanged;
                }
                remove
                {
                    _TrayNameChanged -= value;
                    _changedDelegateTable["TrayName"] = _TrayNameChanged;
                }
            }

            /// <summary>
            /// UserDefined and UserDefined1 through UserDefined9 are ten distinct keys. Because
            /// matching is exact, a change to UserDefined1 never reaches UserDefined subscribers.
            /// </summary>
            public event DataColumnChangeEventHandler UserDefinedChanging
            {
                add
                {
                    _UserDefinedChanging += value;
                    _changingDelegateTable["UserDefined"] = _UserDefinedChanging;
                }
                remove
                {
                    _UserDefinedChanging -= value;
                    _changingDelegateTable["UserDefined"] = _UserDefinedChanging;
                }
            }

            public event DataColumnChangeEventHandler UserDefinedChanged
            {
                add
                {
                    _UserDefinedChanged += value;
                    _changedDelegateTable["UserDefined"] = _UserDefinedChanged;
                }
                remove
                {
                    _UserDefinedChanged -= value;
                    _changedDelegateTable["UserDefined"] = _UserDefinedChanged;
                }
            }

            public event DataColumnChangeEventHandler UserDefined1Changing
            {
                add
                {
                    _UserDefined1Changing += value;
                    _changingDelegateTable["UserDefined1"] = _UserDefined1Changing;
                }
                remove
                {
                    _UserDefined1Changing -= value;
                    _changingDelegateTable["UserDefined1"] = _UserDefined1Changing;
                }
            }

            public event DataColumnChangeEventHandler UserDefined1Changed
            {
                add
                {
                    _UserDefined1Changed += value;
                    _changedDelegateTable["UserDefined1"] = _UserDefined1Changed;
                }
                remove
                {
                    _UserDefined1Changed -= value;
                    _changedDelegateTable["UserDefined1"] = _UserDefined1Changed;
                }
            }

            public event DataColumnChangeEventHandler UserDefined2Changing
            {
                add
                {
                    _UserDefined2Changing += value;
                    _changingDelegateTable["UserDefined2"] = _UserDefined2Changing;
                }
                remove
                {
                    _UserDefined2Changing -= value;
                    _changingDelegateTable["UserDefined2"] = _UserDefined2Changing;
                }
            }

            public event DataColumnChangeEventHandler UserDefined2Changed
            {
                add
                {
                    _UserDefined2Changed += value;
                    _changedDelegateTable["UserDefined2"] = _UserDefined2Changed;
                }
                remove
                {
                    _UserDefined2Changed -= value;
                    _changedDelegateTable["UserDefined2"] = _UserDefined2Changed;
                }
            }

            public event DataColumnChangeEventHandler UserDefined3Changing
            {
                add
                {
                    _UserDefined3Changing += value;
                    _changingDelegateTable["UserDefined3"] = _UserDefined3Changing;
                }
                remove
                {
                    _UserDefined3Changing -= value;
                    _changingDelegateTable["UserDefined3"] = _UserDefined3Changing;
                }
            }

            public event DataColumnChangeEventHandler UserDefined3Changed
            {
                add
                {
                    _UserDefined3Changed += value;
                    _changedDelegateTable["UserDefined3"] = _UserDefined3Changed;
                }
                remove
                {
                    _UserDefined3Changed -= value;
                    _changedDelegateTable["UserDefined3"] = _UserDefined3Changed;
                }
            }

            public event DataColumnChangeEventHandler UserDefined4Changing
            {
                add
                {
                    _UserDefined4Changing += value;
                    _changingDelegateTable["UserDefined4"] = _UserDefined4Changing;
                }
                remove
                {
                    _UserDefined4Changing -= value;
                    _changingDelegateTable["UserDefined4"] = _UserDefined4Changing;
                }
            }

            public event DataColumnChangeEventHandler UserDefined4Changed
            {
                add
                {
                    _UserDefined4Changed += value;
                    _changedDelegateTable["UserDefined4"] = _UserDefined4Changed;
                }
                remove
                {
                    _UserDefined4Changed -= value;
                    _changedDelegateTable["UserDefined4"] = _UserDefined4Changed;
                }
            }

            public event DataColumnChangeEventHandler UserDefined5Changing
            {
                add
                {
                    _UserDefined5Changing += value;
                    _changingDelegateTable["UserDefined5"] = _UserDefined5Changing;
                }
                remove
                {
                    _UserDefined5Changing -= value;
                    _changingDelegateTable["UserDefined5"] = _UserDefined5Changing;
                }
            }

            public event DataColumnChangeEventHandler UserDefined5Changed
            {
                add
                {
                    _UserDefined5Changed += value;
                    _changedDelegateTable["UserDefined5"] = _UserDefined5Changed;
                }
                remove
                {
                    _UserDefined5Changed -= value;
                    _changedDelegateTable["UserDefined5"] = _UserDefined5Changed;
                }
            }

            public event DataColumnChangeEventHandler UserDefined6Changing
            {
                add
                {
                    _UserDefined6Changing += value;
                    _changingDelegateTable["UserDefined6"] = _UserDefined6Changing;
                }
                remove
                {
                    _UserDefined6Changing -= value;
                    _changingDelegateTable["UserDefined6"] = _UserDefined6Changing;
                }
            }

            public event DataColumnChangeEventHandler UserDefined6Changed
            {
                add
                {
                    _UserDefined6Changed += value;
                    _changedDelegateTable["UserDefined6"] = _UserDefined6Changed;
                }
                remove
                {
                    _UserDefined6Changed -= value;
                    _changedDelegateTable["UserDefined6"] = _UserDefined6Changed;
                }
            }

            public event DataColumnChangeEventHandler UserDefined7Changing
            {
                add
                {
                    _UserDefined7Changing += value;
                    _changingDelegateTable["UserDefined7"] = _UserDefined7Changing;
                }
                remove
                {
                    _UserDefined7Changing -= value;
                    _changingDelegateTable["UserDefined7"] = _UserDefined7Changing;
                }
            }

            public event DataColumnChangeEventHandler UserDefined7Changed
            {
                add
                {
                    _UserDefined7Changed += value;
                    _changedDelegateTable["UserDefined7"] = _UserDefined7Changed;
                }
                remove
                {
                    _UserDefined7Changed -= value;
                    _changedDelegateTable["UserDefined7"] = _UserDefined7Changed;
                }
            }

            public event DataColumnChangeEventHandler UserDefined8Changing
            {
                add
                {
                    _UserDefined8Changing += value;
                    _changingDelegateTable["UserDefined8"] = _UserDefined8Changing;
                }
                remove
                {
                    _UserDefined8Changing -= value;
                    _changingDelegateTable["UserDefined8"] = _UserDefined8Changing;
                }
            }

            public event DataColumnChangeEventHandler UserDefined8Changed
            {
                add
                {
                    _UserDefined8Changed += value;
                    _changedDelegateTable["UserDefined8"] = _UserDefined8Changed;
                }
                remove
                {
                    _UserDefined8Changed -= value;
                    _changedDelegateTable["UserDefined8"] = _UserDefined8Changed;
                }
            }

            public event DataColumnChangeEventHandler UserDefined9Changing
            {
                add
                {
                    _UserDefined9Changing += value;
                    _changingDelegateTable["UserDefined9"] = _UserDefined9Changing;
                }
                remove
                {
                    _UserDefined9Changing -= value;
                    _changingDelegateTable["UserDefined9"] = _UserDefined9Changing;
                }
            }

            public event DataColumnChangeEventHandler UserDefined9Changed
            {
                add
                {
                    _UserDefined9Changed += value;
                    _changedDelegateTable["UserDefined9"] = _UserDefined9Changed;
                }
                remove
                {
                    _UserDefined9Changed -= value;
                    _changedDelegateTable["UserDefined9"] = _UserDefined9Changed;
                }
            }

            /// <summary>
            /// Vial is the last column with its own events here. A change to any column without an
            /// entry in the dictionaries reaches only the table-wide events raised by the base
            /// class.
            /// </summary>
            public event DataColumnChangeEventHandler VialChanging
            {
                add
                {
                    _VialChanging += value;
                    _changingDelegateTable["Vial"] = _VialChanging;
                }
                remove
                {
                    _VialChanging -= value;
                    _changingDelegateTable["Vial"] = _VialChanging;
                }
            }

            public event DataColumnChangeEventHandler VialChanged
            {
                add
                {
                    _VialChanged += value;
                    _changedDelegateTable["Vial"] = _VialChanged;
                }
                remove
                {
                    _VialChanged -= value;
                    _changedDelegateTable["Vial"] = _VialChanged;
                }
            }

            /// <summary>
            /// The public constructor calls this before InitClass, so the dictionaries already
            /// exist while the columns are being set up.
            /// </summary>
            private void BeginInit()
            {
                base.BeginInit();
                // The dictionaries are created here, so every add or remove accessor and both
                // override handlers depend on BeginInit having run. The constructor that takes a
                // DataTable never calls it; the serialization constructor creates them itself.
                _changingDelegateTable = new Dictionary<string, DataColumnChangeEventHandler>();
                _changedDelegateTable = new Dictionary<string, DataColumnChangeEventHandler>();
            }

            /// <summary>
            /// Raises the per-column Changing chain for a proposed value. base.OnColumnChanging
            /// runs first, so table-wide ColumnChanging subscribers see the same
            /// DataColumnChangeEventArgs before the per-column handlers do. Any ProposedValue those
            /// subscribers set is what the per-column handlers receive.
            /// </summary>
            protected override void OnColumnChanging(DataColumnChangeEventArgs e)
            {
                base.OnColumnChanging(e);
                // When ColumnEventsDisabled is true, only the per-column chain is suppressed; the
                // base call above has already raised the table-wide event.
                if (ColumnEventsDisabled)
                {
                    return;
                }
                // ContainsKey covers columns that never had a subscription, and the null check
                // below covers columns whose last handler was removed. In both cases the method
                // ends without calling anything.
                if (_changingDelegateTable.ContainsKey(e.Column.ColumnName))
                {
                    DataColumnChangeEventHandler handler = _changingDelegateTable[e.Column.ColumnName];
                    if (handler != null)
                    {
                        // The table itself is passed as the sender. An exception thrown by a
                        // handler propagates out of the value assignment that triggered it, so the
                        // proposed value is not stored.
                        handler(this, e);
                    }
                }
            }

            /// <summary>
            /// Routes the same way as OnColumnChanging, but after the value is stored and through
            /// the Changed dictionary. ColumnEventsDisabled again suppresses only the per-column
            /// handlers, not the base event.
            /// </summary>
            protected override void OnColumnChanged(DataColumnChangeEventArgs e)
            {
                base.OnColumnChanged(e);
                if (ColumnEventsDisabled)
                {
                    return;
                }
                // The lookup uses the column's current ColumnName, so renaming a column after
                // handlers are attached separates it from its entry.
                if (_changedDelegateTable.ContainsKey(e.Column.ColumnName))
                {
                    DataColumnChangeEventHandler handler = _changedDelegateTable[e.Column.ColumnName];
                    if (handler != null)
                    {
                        handler(this, e);
                    }
                }
            }

            [DebuggerNonUserCode]
            public BatchDataTable()
            {
                // The name Batch is fixed here, whereas the constructor that copies a DataTable
                // takes the source table's name instead.
                TableName = "Batch";
                BeginInit();
                InitClass();
                EndInit();
            }

            [DebuggerNonUserCode]
            internal BatchDataTable(DataTable table)
            {
                // Copies table-level settings from an existing table without adding any columns or
                // rows. table.DataSet is dereferenced below, so the source table must belong to a
                // DataSet or a NullReferenceException is thrown.
                TableName = table.TableName;
                // CaseSensitive, Locale and Namespace are copied only when the source overrides
                // its DataSet's value. Otherwise they are left unset, so this table keeps
                // following the DataSet it is later added to.
                if (table.CaseSensitive != table.DataSet.CaseSensitive)
                {
                    CaseSensitive = table.CaseSensitive;
                }
                // Locales are compared by their ToString names, so two CultureInfo objects for the
                // same culture count as equal and nothing is copied.
                if (table.Locale.ToString() != table.DataSet.Locale.ToString())
                {
                    Locale = table.Locale;
                }
                if (table.Namespace != table.DataSet.Namespace)
                {
                    Namespace = table.Namespace;
                }
                // Prefix and MinimumCapacity are copied unconditionally, whether or not they
                // differ from the DataSet.
                Prefix = table.Prefix;
                MinimumCapacity = table.MinimumCapacity;
            }

            [DebuggerNonUserCode]
            protected BatchDataTable(SerializationInfo info, StreamingContext context)
                : base(info, context)
            {
                // The base constructor has already restored the serialized table, so the
                // dictionaries are created here instead of through BeginInit. Both start empty,
                // and no handler attached before serialization is present afterward.
                _changingDelegateTable = new Dictionary<string, DataColumnChangeEventHandler>();
                _changedDelegateTable = new Dictionary<string, DataColumnChangeEventHandler>();
                // InitVars runs once the base has restored the columns, the same step Clone takes
                // on its copy.
                InitVars();
            }

            /// <summary>
            /// Each Column property returns a cached field with no lookup or null check, so it
            /// reflects whatever DataColumn that field was last set to.
            /// </summary>
            [DebuggerNonUserCode]
            public DataColumn BatchIDColumn { get { return columnBatchID; } }

            [DebuggerNonUserCode]
            public DataColumn SampleIDColumn { get { return columnSampleID; } }

            [DebuggerNonUserCode]
            public DataColumn AcqDateTimeColumn { get { return columnAcqDateTime; } }

            [DebuggerNonUserCode]
            public DataColumn AcqMethodFileNameColumn { get { return columnAcqMethodFileName; } }

            [DebuggerNonUserCode]
            public DataColumn AcqMethodPathNameColumn { get { return columnAcqMethodPathName; } }

            [DebuggerNonUserCode]
            public DataColumn AcqOperatorColumn { get { return columnAcqOperator; } }

            [DebuggerNonUserCode]
            public DataColumn BalanceOverrideColumn { get { return columnBalanceOverride; } }

            [DebuggerNonUserCode]
            public DataColumn BarcodeColumn { get { return columnBarcode; } }

            [DebuggerNonUserCode]
            public DataColumn CalibrationReferenceSampleIDColumn { get { return columnCalibrationReferenceSampleID; } }

            [DebuggerNonUserCode]
            public DataColumn CommentColumn { get { return columnComment; } }

            [DebuggerNonUserCode]
            public DataColumn CompletedColumn { get { return columnCompleted; } }

            [DebuggerNonUserCode]
            public DataColumn DADateTimeColumn { get { return columnDADateTime; } }

            [DebuggerNonUserCode]
            public DataColumn DAMethodFileNameColumn { get { return columnDAMethodFileName; } }

            [DebuggerNonUserCode]
            public DataColumn DAMethodPathNameColumn { get { return columnDAMethodPathName; } }

            [DebuggerNonUserCode]
            public DataColumn DataFileNameColumn { get { return columnDataFileName; } }

            [DebuggerNonUserCode]
            public DataColumn DataPathNameColumn { get { return columnDataPathName; } }

            [DebuggerNonUserCode]
            public DataColumn DilutionColumn { get { return columnDilution; } }

            [DebuggerNonUserCode]
            public DataColumn DualInjectorColumn { get { return columnDualInjector; } }

            [DebuggerNonUserCode]
            public DataColumn DualInjectorExpectedBarcodeColumn { get { return columnDualInjectorExpectedBarcode; } }

            [DebuggerNonUserCode]
            public DataColumn DualInjectorVialColumn { get { return columnDualInjectorVial; } }

            [DebuggerNonUserCode]
            public DataColumn DualInjectorVolumeColumn { get { return columnDualInjectorVolume; } }

            [DebuggerNonUserCode]
            public DataColumn EquilibrationTimeColumn { get { return columnEquilibrationTime; } }

            [DebuggerNonUserCode]
            public DataColumn ExpectedBarcodeColumn { get { return columnExpectedBarcode; } }

            [DebuggerNonUserCode]
            public DataColumn GraphicSampleChromatogramColumn { get { return columnGraphicSampleChromatogram; } }

            [DebuggerNonUserCode]
            public DataColumn InjectionsPerPositionColumn { get { return columnInjectionsPerPosition; } }

            [DebuggerNonUserCode]
            public DataColumn InjectorVolumeColumn { get { return columnInjectorVolume; } }

            [DebuggerNonUserCode]
            public DataColumn InstrumentNameColumn { get { return columnInstrumentName; } }

            [DebuggerNonUserCode]
            public DataColumn InstrumentTypeColumn { get { return columnInstrumentType; } }

            [DebuggerNonUserCode]
            public DataColumn ISTDDilutionColumn { get { return columnISTDDilution; } }

            [DebuggerNonUserCode]
            public DataColumn LevelNameColumn { get { return columnLevelName; } }

            [DebuggerNonUserCode]
            public DataColumn LockedColumn { get { return columnLocked; } }

            [DebuggerNonUserCode]
            public DataColumn MatrixSpikeGroupColumn { get { return columnMatrixSpikeGroup; } }

            [DebuggerNonUserCode]
            public DataColumn OutlierCCTimeColumn { get { return columnOutlierCCTime; } }

            [DebuggerNonUserCode]
            public DataColumn PlateCodeColumn { get { return columnPlateCode; } }

            [DebuggerNonUserCode]
            public DataColumn PlatePositionColumn { get { return columnPlatePosition; } }

            [DebuggerNonUserCode]
            public DataColumn QuantitationMessageColumn { get { return columnQuantitationMessage; } }

            [DebuggerNonUserCode]
            public DataColumn RackCodeColumn { get { return columnRackCode; } }

            [DebuggerNonUserCode]
            public DataColumn RackPositionColumn { get { return columnRackPosition; } }

            [DebuggerNonUserCode]
            public DataColumn SampleAmountColumn { get { return columnSampleAmount; } }

            [DebuggerNonUserCode]
            public DataColumn SampleApprovedColumn { get { return columnSampleApproved; } }

            [DebuggerNonUserCode]
            public DataColumn SampleGroupColumn { get { return columnSampleGroup; } }

            [DebuggerNonUserCode]
            public DataColumn SampleInformationColumn { get { return columnSampleInformation; } }

            [DebuggerNonUserCode]
            public DataColumn SampleNameColumn { get { return columnSampleName; } }

            [DebuggerNonUserCode]
            public DataColumn SamplePositionColumn { get { return columnSamplePosition; } }

            [DebuggerNonUserCode]
            public DataColumn SamplePrepFileNameColumn { get { return columnSamplePrepFileName; } }

            [DebuggerNonUserCode]
            public DataColumn SamplePrepPathNameColumn { get { return columnSamplePrepPathName; } }

            [DebuggerNonUserCode]
            public DataColumn SampleTypeColumn { get { return columnSampleType; } }

            [DebuggerNonUserCode]
            public DataColumn SamplingDateTimeColumn { get { return columnSamplingDateTime; } }

            [DebuggerNonUserCode]
            public DataColumn SamplingTimeColumn { get { return columnSamplingTime; } }

            [DebuggerNonUserCode]
            public DataColumn TotalSampleAmountColumn { get { return columnTotalSampleAmount; } }

            [DebuggerNonUserCode]
            public DataColumn TrayNameColumn { get { return columnTrayName; } }

            [DebuggerNonUserCode]
            public DataColumn UserDefinedColumn { get { return columnUserDefined; } }

            [DebuggerNonUserCode]
            public DataColumn UserDefined1Column { get { return columnUserDefined1; } }

            [DebuggerNonUserCode]
            public DataColumn UserDefined2Column { get { return columnUserDefined2; } }

            [DebuggerNonUserCode]
            public DataColumn UserDefined3Column { get { return columnUserDefined3; } }

            [DebuggerNonUserCode]
            public DataColumn UserDefined4Column { get { return columnUserDefined4; } }

            [DebuggerNonUserCode]
            public DataColumn UserDefined5Column { get { return columnUserDefined5; } }

            [DebuggerNonUserCode]
            public DataColumn UserDefined6Column { get { return columnUserDefined6; } }

            [DebuggerNonUserCode]
            public DataColumn UserDefined7Column { get { return columnUserDefined7; } }

            [DebuggerNonUserCode]
            public DataColumn UserDefined8Column { get { return columnUserDefined8; } }

            [DebuggerNonUserCode]
            public DataColumn UserDefined9Column { get { return columnUserDefined9; } }

            [DebuggerNonUserCode]
            public DataColumn VialColumn { get { return columnVial; } }

            [DebuggerNonUserCode]
            [Browsable(false)]
            public int Count
            {
                // Counts every row in the collection, including rows marked Deleted that have not
                // yet been removed by AcceptChanges.
                get { return Rows.Count; }
            }

            [DebuggerNonUserCode]
            public BatchRow this[int index]
            {
                // The cast assumes every row is a BatchRow. An index outside the range 0 to Count
                // minus 1 throws from Rows.
                get { return (BatchRow)Rows[index]; }
            }

            public event BatchRowChangeEventHandler BatchRowChanging
            {
                // Unlike the per-column events, these accessors are marked Synchronized, which
                // locks on the table instance for the duration of each add or remove.
                [MethodImpl(MethodImplOptions.Synchronized)]
                add { batchRowChanging += value; }
                [MethodImpl(MethodImplOptions.Synchronized)]
                remove { batchRowChanging -= value; }
            }

            public event BatchRowChangeEventHandler BatchRowChanged
            {
                [MethodImpl(MethodImplOptions.Synchronized)]
                add { batchRowChanged += value; }
                [MethodImpl(MethodImplOptions.Synchronized)]
                remove { batchRowChanged -= value; }
            }

            public event BatchRowChangeEventHandler BatchRowDeleting
            {
                [MethodImpl(MethodImplOptions.Synchronized)]
                add { batchRowDeleting += value; }
                [MethodImpl(MethodImplOptions.Synchronized)]
                remove { batchRowDeleting -= value; }
            }

            public event BatchRowChangeEventHandler BatchRowDeleted
            {
                [MethodImpl(MethodImplOptions.Synchronized)]
                add { batchRowDeleted += value; }
                [MethodImpl(MethodImplOptions.Synchronized)]
                remove { batchRowDeleted -= value; }
            }

            [DebuggerNonUserCode]
            public void AddBatchRow(BatchRow row)
            {
                // The row must come from this table's NewRow. Rows.Add throws if the row already
                // belongs to a table or if it breaks a table constraint such as a duplicate key.
                Rows.Add(row);
            }

            [DebuggerNonUserCode]
            public BatchRow AddBatchRow(short BatchID, short SampleID, DateTime AcqDateTime, string AcqMethodFileName, string AcqMethodPathName, string AcqOperator, string BalanceOverride, string Barcode, short CalibrationReferenceSampleID, string Comment, bool Completed, DateTime DADateTime, string DAMethodFileName, string DAMethodPathName, string DataFileName, string DataPathName, double Dilution, bool DualInjector, string DualInjectorExpectedBarcode, int DualInjectorVial, double DualInjectorVolume, double EquilibrationTime, string ExpectedBarcode, string GraphicSampleChromatogram, int InjectionsPerPosition, double InjectorVolume, string InstrumentName, string InstrumentType, double ISTDDilution, string LevelName, bool Locked, string MatrixSpikeGroup, string OutlierCCTime, string PlateCode, string PlatePosition, string QuantitationMessage, string RackCode, string RackPosition, double SampleAmount, bool SampleApproved, string SampleGroup, string SampleInformation, string SampleName, string SamplePosition, string SamplePrepFileName, string SamplePrepPathName, string SampleType, DateTime SamplingDateTime, double SamplingTime, double TotalSampleAmount, string TrayName, string UserDefined, string UserDefined1, string UserDefined2, string UserDefined3, string UserDefined4, string UserDefined5, string UserDefined6, string UserDefined7, string UserDefined8, string UserDefined9, int Vial)
            {
                // NewRow gives a detached BatchRow filled with column defaults; it joins the table
                // only at the Rows.Add call below.
                BatchRow row = (BatchRow)NewRow();
                object[] values = new object[]
                {
                    BatchID, SampleID, AcqDateTime, AcqMethodFileName, AcqMethodPathName, AcqOperator,
                    BalanceOverride, Barcode, CalibrationReferenceSampleID, Comment, Completed, DADateTime,
                    DAMethodFileName, DAMethodPathName, DataFileName, DataPathName, Dilution, DualInjector,
                    DualInjectorExpectedBarcode, DualInjectorVial, DualInjectorVolume, EquilibrationTime,
                    ExpectedBarcode, GraphicSampleChromatogram, InjectionsPerPosition, InjectorVolume,
                    InstrumentName, InstrumentType, ISTDDilution, LevelName, Locked, MatrixSpikeGroup,
                    OutlierCCTime, PlateCode, PlatePosition, QuantitationMessage, RackCode, RackPosition,
                    SampleAmount, SampleApproved, SampleGroup, SampleInformation, SampleName, SamplePosition,
                    SamplePrepFileName, SamplePrepPathName, SampleType, SamplingDateTime, SamplingTime,
                    TotalSampleAmount, TrayName, UserDefined, UserDefined1, UserDefined2, UserDefined3,
                    UserDefined4, UserDefined5, UserDefined6, UserDefined7, UserDefined8, UserDefined9, Vial
                };
                // ItemArray assigns by position, so the array order must match the table's column
                // order exactly. Swapping two arguments of the same type, such as
                // AcqMethodFileName and AcqMethodPathName, silently stores each in the other's
                // column. Each value is converted to its column's DataType, and a value that
                // cannot be converted throws before the row is added.
                row.ItemArray = values;
                // Constraints are checked as the row is added, so a duplicate key fails here and
                // the row is never returned.
                Rows.Add(row);
                return row;
            }

            [DebuggerNonUserCode]
            public BatchRow FindByBatchIDSampleID(short BatchID, short SampleID)
            {
                // Rows.Find matches the primary key values in column order, with BatchID first.
                // Example: FindByBatchIDSampleID(3, 7) returns the row whose BatchID is 3 and
                // SampleID is 7, or null when no such row exists. If the table has no primary key,
                // Find throws MissingPrimaryKeyException.
                return (BatchRow)Rows.Find(new object[] { BatchID, SampleID });
            }

            [DebuggerNonUserCode]
            public override DataTable Clone()
            {
                // base.Clone copies the schema but not the rows, and it gets the new object from
                // CreateInstance below, which is why the cast to BatchDataTable holds.
                BatchDataTable clone = (BatchDataTable)base.Clone();
                // InitVars is then run on the copy, matching what the serialization constructor
                // does after the base restores the table.
                clone.InitVars();
                return clone;
            }

            [DebuggerNonUserCode]
            protected override DataTable CreateInstance()
            {
                // Creating the object through the public constructor gives every clone or copy
                // made by the base class newly created, empty per-column dictionaries. As a
                // result, per-column handlers attached to the source table are not carried over.
                return new BatchDataTable();
            }
        }
    }
}
