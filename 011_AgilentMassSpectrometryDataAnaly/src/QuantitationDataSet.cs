namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative {
    using System;
    using System.Data;
    using System.Xml.Serialization;

    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class QuantitationDataSet : global::System.Data.DataSet {

        /// <summary>
        /// Get the first (and presumably only) TargetCompound row for a sample.
        /// </summary>
        /// <param name="sampleRow">Specifies the sample row</param>
        /// <param name="compoundId">Specifies the compound ID</param>
        /// <returns>Returns the matching row</returns>
        public TargetCompoundRow GetCompoundRow(BatchRow sampleRow, short compoundId) {
            // FindCompoundRow gives null for a null sampleRow, but the message below then reads
            // sampleRow.BatchID, so a null sampleRow ends in a NullReferenceException and not the
            // ApplicationException.
            TargetCompoundRow compoundRow = this.FindCompoundRow(sampleRow, compoundId);
            if (compoundRow == null) {
                // The message shows batch ID, sample ID and compound ID, in that order.
                throw new ApplicationException(string.Format(Properties.Resources.ErrMsg_CompoundNotFound, sampleRow.BatchID, sampleRow.SampleID, compoundId));
            }
            return compoundRow;
        }

        /// <summary>
        /// Find the first (and presumably only) TargetCompound row for a sample.
        /// </summary>
        /// <param name="sampleRow">Specifies the sample row</param>
        /// <param name="compoundId">Specifies the compound ID</param>
        /// <returns>Returns the matching row or null if not found</returns>
        public TargetCompoundRow FindCompoundRow(BatchRow sampleRow, short compoundId) {
            TargetCompoundRow compoundRow = null;
            // A null sample row gives null; it does not throw.
            if (sampleRow != null) {
                compoundRow = this.TargetCompound.FindByBatchIDSampleIDCompoundID(sampleRow.BatchID, sampleRow.SampleID, compoundId);
            }
            return compoundRow;
        }

        /// <summary>
        /// Find the internal standard compound row for a specified row.
        /// </summary>
        /// <param name="compoundRow">Specifies the row</param>
        /// <returns>Returns the related ISTD row or <c>null</c> if not found</returns>
        public TargetCompoundRow FindRelatedISTDCompoundRow(TargetCompoundRow compoundRow) {
            TargetCompoundRow istdCompoundRow = null;
            if (compoundRow != null) {
                // A null ISTDCompoundID means the compound has no internal standard, so the result
                // is null without a lookup.
                if (!compoundRow.IsISTDCompoundIDNull()) {
                    // The internal standard is always looked up in the same batch and sample as
                    // compoundRow.
                    istdCompoundRow = this.TargetCompound.FindByBatchIDSampleIDCompoundID(compoundRow.BatchID, compoundRow.SampleID, compoundRow.ISTDCompoundID);
                }
            }
            return istdCompoundRow;
        }

        /// <summary>
        /// Get the compound row containing the calibration data to be used with the specified row.
        /// </summary>
        /// <param name="compoundRow">Specifies the row.</param>
        /// <returns>Returns the calibration reference row if the specified row belongs to a dependent
        /// sample, the row itself if the row does not belong to a dependent sample, or <c>null</c> if
        /// the calibration reference row does not exist.</returns>
        public TargetCompoundRow GetCalReferenceCompoundRow(TargetCompoundRow compoundRow) {
            TargetCompoundRow referenceCompoundRow = compoundRow;
            // compoundRow must not be null and must have a parent sample row; this method has no
            // null check.
            BatchRow sampleRow = compoundRow.BatchRowParent;
            // A sample whose CalibrationReferenceSampleID equals its own SampleID is its own
            // reference; any other sample reads calibration from the compound with the same
            // CompoundID in the reference sample.
            if (sampleRow.CalibrationReferenceSampleID != sampleRow.SampleID) {
                // This gives null if the reference sample has no compound with this CompoundID.
                referenceCompoundRow = this.TargetCompound.FindByBatchIDSampleIDCompoundID(compoundRow.BatchID, sampleRow.CalibrationReferenceSampleID, compoundRow.CompoundID);
            }
            return referenceCompoundRow;
        }

        /// <summary>
        /// Get the calibration rows for the specified row.
        /// </summary>
        /// <param name="compoundRow">Specifies the row.</param>
        /// <returns>Returns the array of rows</returns>
        public CalibrationRow[] GetCalibrationRows(TargetCompoundRow compoundRow) {
            // If the reference compound row is missing this call fails on null, because the result
            // is used directly.
            TargetCompoundRow calReferenceCompoundRow = this.GetCalReferenceCompoundRow(compoundRow);
            return calReferenceCompoundRow.GetCalibrationRows();
        }

        /// <summary>
        /// Copy the calibration data.
        /// </summary>
        /// <param name="compoundRow">Specifies the row to be copied into</param>
        /// <param name="calRefCompoundRow">Specifies the row from which to copy calibration data</param>
        /// <param name="batchId">Specifies the batch ID</param>
        /// <param name="sampleId">Specifies the sample ID</param>
        /// <param name="compoundId">Specifies the compound ID</param>
        /// <returns>Returns the new compound row.</returns>
        public TargetCompoundRow CopyCompoundRow(TargetCompoundRow compoundRow, TargetCompoundRow calRefCompoundRow, short batchId, short sampleId, short compoundId) {
            TargetCompoundRow newCompoundRow = null;
            try {
                // Column change events stay off for the whole copy, so handlers never see a
                // half-built row whose key still matches the source; the finally block turns them
                // back on even if a copy step throws.
                this.ColumnEventsDisabled = true;
                newCompoundRow = this.TargetCompound.NewTargetCompoundRow();
                // The edit stays open until the finally block, so the row is added to the table
                // and gets its child rows while still in edit mode; EndEdit runs only if a row was
                // created.
                newCompoundRow.BeginEdit();
                // Every column is copied by name, key columns included; the three key columns are
                // overwritten next, so the new row never keeps the source's key.
                foreach (DataColumn column in compoundRow.Table.Columns) {
                    newCompoundRow[column.ColumnName] = compoundRow[column.ColumnName];
                }
                newCompoundRow.BatchID = batchId;
                newCompoundRow.SampleID = sampleId;
                newCompoundRow.CompoundID = compoundId;
                // The compound row is added before any calibration or qualifier rows, so the child
                // rows added below already have a parent with the new key.
                this.TargetCompound.AddTargetCompoundRow(newCompoundRow);

                // Calibration rows come from calRefCompoundRow and not from compoundRow, so a copy
                // can take its calibration from a different reference compound than its other
                // data.
                foreach (CalibrationRow srcCalRow in calRefCompoundRow.GetCalibrationRows()) {
                    CalibrationRow newCalRow = this.Calibration.NewCalibrationRow();
                    foreach (DataColumn column in srcCalRow.Table.Columns) {
                        newCalRow[column.ColumnName] = srcCalRow[column.ColumnName];
                    }
                    newCalRow.BatchID = batchId;
                    newCalRow.SampleID = sampleId;
                    newCalRow.CompoundID = compoundId;
                    this.Calibration.AddCalibrationRow(newCalRow);
                }

                // Qualifiers always come from compoundRow itself and are re-keyed to the new
                // batch, sample and compound IDs, the same way as the calibration rows.
                foreach (DataRow srcTargetQualifierRow in compoundRow.GetTargetQualifierRows()) {
                    TargetQualifierRow newTargetQualifierRow = this.TargetQualifier.NewTargetQualifierRow();
                    foreach (DataColumn column in srcTargetQualifierRow.Table.Columns) {
                        newTargetQualifierRow[column.ColumnName] = srcTargetQualifierRow[column.ColumnName];
                    }
                    newTargetQualifierRow.BatchID = batchId;
                    newTargetQualifierRow.SampleID = sampleId;
                    newTargetQualifierRow.CompoundID = compoundId;
                    this.TargetQualifier.AddTargetQualifierRow(newTargetQualifierRow);
                }
            } finally {
                if (newCompoundRow != null) {
                    newCompoundRow.EndEdit();
                }
                this.ColumnEventsDisabled = false;
            }
            return newCompoundRow;
        }
        
        /// <summary>
        /// Find the row containing the primary peak for the given analyte.
        /// </summary>
        /// <param name="compoundRow">Specifies the row</param>
        /// <returns>Returns the matching row or <c>null</c> if not found</returns>
        public PeakRow FindPrimaryPeak(TargetCompoundRow compoundRow) {
            PeakRow peakRow = null;
            if (compoundRow != null) {
                // A null PrimaryHitPeakID gives null; otherwise the peak is looked up under the
                // compound's own batch, sample and compound IDs.
                if (!compoundRow.IsPrimaryHitPeakIDNull()) {
                    peakRow = this.Peak.FindByBatchIDSampleIDCompoundIDPeakID(compoundRow.BatchID, compoundRow.SampleID, compoundRow.CompoundID, compoundRow.PrimaryHitPeakID);
                }
            }
            return peakRow;
        }

        /// <summary>
        /// Get the IDs of compounds which are dependent on the specified compound.
        /// </summary>
        /// <param name="batchId">Specifies the batch ID</param>
        /// <param name="sampleId">Specifies the sample ID</param>
        /// <param name="compoundId">Specifies the compound ID of an internal standard compound</param>
        /// <returns>Returns the array of compound IDs</returns>
        public short[] GetDependentTargetCompoundIDs(short batchId, short sampleId, short compoundId) {
            // The IDs are returned in the same order as the rows from GetDependentTargetCompounds.
            TargetCompoundRow[] rows = this.GetDependentTargetCompounds(batchId, sampleId, compoundId);
            short[] ids = new short[rows.Length];
            for (int i = 0; i < rows.Length; i++) {
                ids[i] = rows[i].CompoundID;
            }
            return ids;
        }

        /// <summary>
        /// Get the target compounds which are dependent on the specified compound.
        /// </summary>
        /// <param name="batchId">Specifies the batch ID</param>
        /// <param name="sampleId">Specifies the sample ID</param>
        /// <param name="compoundId">Specifies the compound ID of an internal standard compound</param>
        /// <returns>Returns the compound rows</returns>
        public TargetCompoundRow[] GetDependentTargetCompounds(short batchId, short sampleId, short compoundId) {
            // The filter is built by concatenating the numbers into a DataTable.Select expression.
            // Rows with a null ISTDCompoundID never match. An empty result gives an empty array,
            // not null.
            TargetCompoundRow[] rows
                = (TargetCompoundRow[])this.TargetCompound.Select("BatchID=" + batchId +
                   " AND SampleID=" + sampleId +
                   " AND ISTDCompoundID=" + compoundId);
            return rows;
        }

        /// <summary>
        /// Get the selected qualifier row.
        /// </summary>
        /// <param name="batchId">Specifies the batch ID</param>
        /// <param name="sampleId">Specifies the sample ID</param>
        /// <param name="compoundId">Specifies the compound ID</param>
        /// <param name="qualifierId">Specifies the qualifier ID</param>
        /// <returns>Returns the matching row</returns>
        public TargetQualifierRow GetTargetQualifierRow(short batchId, short sampleId, short compoundId, short qualifierId) {
            // Unlike the Find methods, a missing qualifier throws here and never returns null.
            TargetQualifierRow targetQualifierRow = this.TargetQualifier.FindByBatchIDSampleIDCompoundIDQualifierID(batchId, sampleId, compoundId, qualifierId);
            if (targetQualifierRow == null) {
                throw new ApplicationException(string.Format(Properties.Resources.ErrMsg_QualifierNotFound, batchId, sampleId, compoundId, qualifierId));
            }
            return targetQualifierRow;
        }

        /// <summary>
        /// Find a calibration level having no data points.
        /// </summary>
        /// <param name="compoundRow">Specifies the relevant target compound row</param>
        /// <returns>Returns the unused calibration level ID</returns>
        public short FindUnusedCalibrationLevelID(TargetCompoundRow compoundRow) {
            CalibrationRow[] calRows
                = (CalibrationRow[])this.Calibration.Select("BatchID=" + compoundRow.BatchID +
                   " AND SampleID=" + compoundRow.SampleID +
                   " AND CompoundID=" + compoundRow.CompoundID,
                   "LevelID ASC");
            // Rows are sorted by LevelID ascending, so the last row has the highest level and the
            // result is that level plus one. For example, levels 0, 1 and 3 give 4, not the gap at
            // 2. With no rows the result is 0.
            int id = calRows.Length > 0 ? calRows[calRows.Length - 1].LevelID + 1 : 0;
            // The sum is an int, so a highest level of 32767 gives 32768, which becomes -32768
            // when cast to short.
            return (short)id;
        }

        /// <summary>
        /// Find a sample ID for which there are no sample rows
        /// having a larger sample ID.
        /// </summary>
        /// <param name="batchId">Specifies the batch ID</param>
        /// <returns>Returns the unused sample ID</returns>
        public short FindUnusedSampleID(short batchId) {
            // The result is the last row's SampleID plus one, or 0 if the batch has no samples. No
            // sort order is passed to Select, so "last" means last in the order Select returns.
            var sampleRows = (BatchRow[])Batch.Select("BatchID=" + batchId);
            int id = sampleRows.Length > 0 ? sampleRows[sampleRows.Length - 1].SampleID + 1 : 0;
            // A SampleID of 32767 in the last row gives -32768 after the cast to short.
            return (short)id;
        }

        /// <summary>
        /// Find the first compound ID which is not used for the specified sample.
        /// </summary>
        /// <param name="batchId">Specifies the batch ID</param>
        /// <param name="sampleId">Specifies the sample ID</param>
        /// <returns>Returns the unused compound ID</returns>
        public short FindUnusedCompoundID(short batchId, short sampleId) {
            TargetCompoundRow[] compoundRows
                = (TargetCompoundRow[])this.TargetCompound.Select("BatchID=" + batchId +
                   " AND SampleID=" + sampleId);
            // The result is the last selected compound's ID plus one, or 0 if the sample has no
            // compounds. The order is whatever Select returns.
            int id = compoundRows.Length > 0 ? compoundRows[compoundRows.Length - 1].CompoundID + 1 : 0;
            return (short)id;
        }

        /// <summary>
        /// Find a qualifier ID for which there is no qualifier rows
        /// having the same the same sample and compound IDs and
        /// a larger qualifier ID.
        /// </summary>
        /// <param name="compoundRow">Specifies the compound row</param>
        /// <returns>Returns the unused qualifier ID</returns>
        public short FindUnusedQualifierID(TargetCompoundRow compoundRow) {
            TargetQualifierRow[] qualifierRows
                = (TargetQualifierRow[])this.TargetQualifier.Select("BatchID=" + compoundRow.BatchID +
                   " AND SampleID=" + compoundRow.SampleID +
                   " AND CompoundID=" + compoundRow.CompoundID);
            // The result is the last selected qualifier's ID plus one, or 0 if the compound has no
            // qualifiers. No sort order is passed to Select.
            int id = qualifierRows.Length > 0 ? qualifierRows[qualifierRows.Length - 1].QualifierID + 1 : 0;
            return (short)id;
        }

        /// <summary>
        /// Assign a sample ID to a sample row and its children.
        /// </summary>
        /// <param name="row">Specifies the sample row</param>
        /// <param name="sampleId">Specifies the sample ID</param>
        public void AssignSampleID(DataRow row, short sampleId) {
            // Children are re-keyed before this row, depth first, so each child is found through
            // the relation while the parent still has its old SampleID.
            foreach (DataRelation relation in row.Table.ChildRelations) {
                // Only relations that have a foreign key constraint on the child are followed;
                // children reached through other relations keep their SampleID.
                if (relation.ChildKeyConstraint != null) {
                    var children = row.GetChildRows(relation);
                    foreach (DataRow child in children) {
                        this.AssignSampleID(child, sampleId);
                    }
                }
            }
            // The row's own SampleID is set last, after all of its descendants.
            row["SampleID"] = sampleId;
        }

        /// <summary>
        /// Count the enabled calibration levels for the compound.
        /// </summary>
        /// <param name="compoundRow">Specifies the compound row.</param>
        /// <returns>Returns the count of calibration levels</returns>
        public static short GetEnabledLevelCount(TargetCompoundRow compoundRow) {
            short enabledLevelCount = 0;
            // Only the compound's own calibration rows are counted; calibration held by a
            // reference sample is not followed here.
            CalibrationRow[] calRows = compoundRow.GetCalibrationRows();
            foreach (CalibrationRow calRow in calRows) {
                if (calRow.LevelEnable) {
                    enabledLevelCount++;
                }
            }
            return enabledLevelCount;
        }

        /// <summary>
        /// Get the number format object.
        /// </summary>
        /// <exception cref="NotSupportedException">Always thrown</exception>
        virtual public INumericFormat NumberFormat {
            get {
                // This property throws in this class; a derived class has to override it to give a
                // format.
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Move calibration data from one sample to another.
        /// </summary>
        /// <param name="fromSample">Specifies the source sample</param>
        /// <param name="toSample">Specifies the destination sample</param>
        public void MoveCalibrationData( BatchRow fromSample, BatchRow toSample ) {
            try {
                // Constraint checks are off while the loops run, because each calibration row gets
                // the destination sample ID while its parent compound row still belongs to the
                // source sample.
                this.EnforceConstraints = false;
                // Rows are found through fromSample's relations, so only calibration rows
                // reachable from that sample's compound rows move.
                foreach( TargetCompoundRow compoundRow in fromSample.GetTargetCompoundRows() ) {
                    foreach( CalibrationRow calRow in compoundRow.GetCalibrationRows() ) {
                        calRow.SampleID = toSample.SampleID;
                    }
                }
            } finally {
                // Turning constraints back on checks the whole set again, so leftover mismatched
                // keys fail here and not inside the loop, including after an exception in the
                // loop.
                this.EnforceConstraints = true;
            }
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        [XmlSchemaProvider("GetTypedTableSchema")]
        public partial class BatchDataTable : global::System.Data.TypedTableBase<BatchRow> {
            /// <summary>
            /// The keys are column names and the values are the combined Changing handlers for that
            /// column; each event accessor below rewrites its entry after every add or remove.
            /// </summary>
            private global::System.Collections.Generic.Dictionary<string, global::System.Data.DataColumnChangeEventHandler> _changingDelegateTable;

            /// <summary>
            /// This has the same layout as the Changing table, but for Changed handlers.
            /// </summary>
            private global::System.Collections.Generic.Dictionary<string, global::System.Data.DataColumnChangeEventHandler> _changedDelegateTable;

            /// <summary>
            /// This flag is stored per table and is separate from the ColumnEventsDisabled that
            /// CopyCompoundRow sets on the dataset.
            /// </summary>
            private bool m_columnEventsDisabled;

            public bool ColumnEventsDisabled {
                get {
                    return m_columnEventsDisabled;
                }
                set {
                    m_columnEventsDisabled = value;
                }
            }

            private global::System.Data.DataColumnChangeEventHandler _BatchIDChanging;

            private global::System.Data.DataColumnChangeEventHandler _BatchIDChanged;

            private global::System.Data.DataColumnChangeEventHandler _SampleIDChanging;

            private global::System.Data.DataColumnChangeEventHandler _SampleIDChanged;

            private global::System.Data.DataColumnChangeEventHandler _AcqDateTimeChanging;

            private global::System.Data.DataColumnChangeEventHandler _AcqDateTimeChanged;

            private global::System.Data.DataColumnChangeEventHandler _AcqMethodFileNameChanging;

            private global::System.Data.DataColumnChangeEventHandler _AcqMethodFileNameChanged;

            private global::System.Data.DataColumnChangeEventHandler _AcqMethodPathNameChanging;

            private global::System.Data.DataColumnChangeEventHandler _AcqMethodPathNameChanged;

            private global::System.Data.DataColumnChangeEventHandler _AcqOperatorChanging;

            private global::System.Data.DataColumnChangeEventHandler _AcqOperatorChanged;

            private global::System.Data.DataColumnChangeEventHandler _BalanceOverrideChanging;

            private global::System.Data.DataColumnChangeEventHandler _BalanceOverrideChanged;

            private global::System.Data.DataColumnChangeEventHandler _BarcodeChanging;

            private global::System.Data.DataColumnChangeEventHandler _BarcodeChanged;

            private global::System.Data.DataColumnChangeEventHandler _CalibrationReferenceSampleIDChanging;

            private global::System.Data.DataColumnChangeEventHandler _CalibrationReferenceSampleIDChanged;

            private global::System.Data.DataColumnChangeEventHandler _CommentChanging;

            private global::System.Data.DataColumnChangeEventHandler _CommentChanged;

            private global::System.Data.DataColumnChangeEventHandler _CompletedChanging;

            private global::System.Data.DataColumnChangeEventHandler _CompletedChanged;

            private global::System.Data.DataColumnChangeEventHandler _DADateTimeChanging;

            private global::System.Data.DataColumnChangeEventHandler _DADateTimeChanged;

            private global::System.Data.DataColumnChangeEventHandler _DAMethodFileNameChanging;

            private global::System.Data.DataColumnChangeEventHandler _DAMethodFileNameChanged;

            private global::System.Data.DataColumnChangeEventHandler _DAMethodPathNameChanging;

            private global::System.Data.DataColumnChangeEventHandler _DAMethodPathNameChanged;

            private global::System.Data.DataColumnChangeEventHandler _DataFileNameChanging;

            private global::System.Data.DataColumnChangeEventHandler _DataFileNameChanged;

            private global::System.Data.DataColumnChangeEventHandler _DataPathNameChanging;

            private global::System.Data.DataColumnChangeEventHandler _DataPathNameChanged;

            private global::System.Data.DataColumnChangeEventHandler _DilutionChanging;

            private global::System.Data.DataColumnChangeEventHandler _DilutionChanged;

            private global::System.Data.DataColumnChangeEventHandler _DualInjectorChanging;

            private global::System.Data.DataColumnChangeEventHandler _DualInjectorChanged;

            private global::System.Data.DataColumnChangeEventHandler _DualInjectorExpectedBarcodeChanging;

            private global::System.Data.DataColumnChangeEventHandler _DualInjectorExpectedBarcodeChanged;

            private global::System.Data.DataColumnChangeEventHandler _DualInjectorVialChanging;

            private global::System.Data.DataColumnChangeEventHandler _DualInjectorVialChanged;

            private global::System.Data.DataColumnChangeEventHandler _DualInjectorVolumeChanging;

            private global::System.Data.DataColumnChangeEventHandler _DualInjectorVolumeChanged;

            private global::System.Data.DataColumnChangeEventHandler _EquilibrationTimeChanging;

            private global::System.Data.DataColumnChangeEventHandler _EquilibrationTimeChanged;

            private global::System.Data.DataColumnChangeEventHandler _ExpectedBarcodeChanging;

            private global::System.Data.DataColumnChangeEventHandler _ExpectedBarcodeChanged;

            private global::System.Data.DataColumnChangeEventHandler _GraphicSampleChromatogramChanging;

            private global::System.Data.DataColumnChangeEventHandler _GraphicSampleChromatogramChanged;

            private global::System.Data.DataColumnChangeEventHandler _InjectionsPerPositionChanging;

            private global::System.Data.DataColumnChangeEventHandler _InjectionsPerPositionChanged;

            private global::System.Data.DataColumnChangeEventHandler _InjectorVolumeChanging;

            private global::System.Data.DataColumnChangeEventHandler _InjectorVolumeChanged;

            private global::System.Data.DataColumnChangeEventHandler _InstrumentNameChanging;

            private global::System.Data.DataColumnChangeEventHandler _InstrumentNameChanged;

            private global::System.Data.DataColumnChangeEventHandler _InstrumentTypeChanging;

            private global::System.Data.DataColumnChangeEventHandler _InstrumentTypeChanged;

            private global::System.Data.DataColumnChangeEventHandler _ISTDDilutionChanging;

            private global::System.Data.DataColumnChangeEventHandler _ISTDDilutionChanged;

            private global::System.Data.DataColumnChangeEventHandler _LevelNameChanging;

            private global::System.Data.DataColumnChangeEventHandler _LevelNameChanged;

            private global::System.Data.DataColumnChangeEventHandler _LockedChanging;

            private global::System.Data.DataColumnChangeEventHandler _LockedChanged;

            private global::System.Data.DataColumnChangeEventHandler _MatrixSpikeGroupChanging;

            private global::System.Data.DataColumnChangeEventHandler _MatrixSpikeGroupChanged;

            private global::System.Data.DataColumnChangeEventHandler _OutlierCCTimeChanging;

            private global::System.Data.DataColumnChangeEventHandler _OutlierCCTimeChanged;

            private global::System.Data.DataColumnChangeEventHandler _PlateCodeChanging;

            private global::System.Data.DataColumnChangeEventHandler _PlateCodeChanged;

            private global::System.Data.DataColumnChangeEventHandler _PlatePositionChanging;

            private global::System.Data.DataColumnChangeEventHandler _PlatePositionChanged;

            private global::System.Data.DataColumnChangeEventHandler _QuantitationMessageChanging;

            private global::System.Data.DataColumnChangeEventHandler _QuantitationMessageChanged;

            private global::System.Data.DataColumnChangeEventHandler _RackCodeChanging;

            private global::System.Data.DataColumnChangeEventHandler _RackCodeChanged;

            private global::System.Data.DataColumnChangeEventHandler _RackPositionChanging;

            private global::System.Data.DataColumnChangeEventHandler _RackPositionChanged;

            private global::System.Data.DataColumnChangeEventHandler _SampleAmountChanging;

            private global::System.Data.DataColumnChangeEventHandler _SampleAmountChanged;

            private global::System.Data.DataColumnChangeEventHandler _SampleApprovedChanging;

            private global::System.Data.DataColumnChangeEventHandler _SampleApprovedChanged;

            private global::System.Data.DataColumnChangeEventHandler _SampleGroupChanging;

            private global::System.Data.DataColumnChangeEventHandler _SampleGroupChanged;

            private global::System.Data.DataColumnChangeEventHandler _SampleInformationChanging;

            private global::System.Data.DataColumnChangeEventHandler _SampleInformationChanged;

            private global::System.Data.DataColumnChangeEventHandler _SampleNameChanging;

            private global::System.Data.DataColumnChangeEventHandler _SampleNameChanged;

            private global::System.Data.DataColumnChangeEventHandler _SamplePositionChanging;

            private global::System.Data.DataColumnChangeEventHandler _SamplePositionChanged;

            private global::System.Data.DataColumnChangeEventHandler _SamplePrepFileNameChanging;

            private global::System.Data.DataColumnChangeEventHandler _SamplePrepFileNameChanged;

            private global::System.Data.DataColumnChangeEventHandler _SamplePrepPathNameChanging;

            private global::System.Data.DataColumnChangeEventHandler _SamplePrepPathNameChanged;

            private global::System.Data.DataColumnChangeEventHandler _SampleTypeChanging;

            private global::System.Data.DataColumnChangeEventHandler _SampleTypeChanged;

            private global::System.Data.DataColumnChangeEventHandler _SamplingDateTimeChanging;

            private global::System.Data.DataColumnChangeEventHandler _SamplingDateTimeChanged;

            private global::System.Data.DataColumnChangeEventHandler _SamplingTimeChanging;

            private global::System.Data.DataColumnChangeEventHandler _SamplingTimeChanged;

            private global::System.Data.DataColumnChangeEventHandler _TotalSampleAmountChanging;

            private global::System.Data.DataColumnChangeEventHandler _TotalSampleAmountChanged;

            private global::System.Data.DataColumnChangeEventHandler _TrayNameChanging;

            private global::System.Data.DataColumnChangeEventHandler _TrayNameChanged;

            private global::System.Data.DataColumnChangeEventHandler _UserDefinedChanging;

            private global::System.Data.DataColumnChangeEventHandler _UserDefinedChanged;

            private global::System.Data.DataColumnChangeEventHandler _UserDefined1Changing;

            private global::System.Data.DataColumnChangeEventHandler _UserDefined1Changed;

            private global::System.Data.DataColumnChangeEventHandler _UserDefined2Changing;

            private global::System.Data.DataColumnChangeEventHandler _UserDefined2Changed;

            private global::System.Data.DataColumnChangeEventHandler _UserDefined3Changing;

            private global::System.Data.DataColumnChangeEventHandler _UserDefined3Changed;

            private global::System.Data.DataColumnChangeEventHandler _UserDefined4Changing;

            private global::System.Data.DataColumnChangeEventHandler _UserDefined4Changed;

            private global::System.Data.DataColumnChangeEventHandler _UserDefined5Changing;

            private global::System.Data.DataColumnChangeEventHandler _UserDefined5Changed;

            private global::System.Data.DataColumnChangeEventHandler _UserDefined6Changing;

            private global::System.Data.DataColumnChangeEventHandler _UserDefined6Changed;

            private global::System.Data.DataColumnChangeEventHandler _UserDefined7Changing;

            private global::System.Data.DataColumnChangeEventHandler _UserDefined7Changed;

            private global::System.Data.DataColumnChangeEventHandler _UserDefined8Changing;

            private global::System.Data.DataColumnChangeEventHandler _UserDefined8Changed;

            private global::System.Data.DataColumnChangeEventHandler _UserDefined9Changing;

            private global::System.Data.DataColumnChangeEventHandler _UserDefined9Changed;

            private global::System.Data.DataColumnChangeEventHandler _VialChanging;

            private global::System.Data.DataColumnChangeEventHandler _VialChanged;

            private global::System.Data.DataColumn columnBatchID;

            private global::System.Data.DataColumn columnSampleID;

            private global::System.Data.DataColumn columnAcqDateTime;

            private global::System.Data.DataColumn columnAcqMethodFileName;

            private global::System.Data.DataColumn columnAcqMethodPathName;

            private global::System.Data.DataColumn columnAcqOperator;

            private global::System.Data.DataColumn columnBalanceOverride;

            private global::System.Data.DataColumn columnBarcode;

            private global::System.Data.DataColumn columnCalibrationReferenceSampleID;

            private global::System.Data.DataColumn columnComment;

            private global::System.Data.DataColumn columnCompleted;

            private global::System.Data.DataColumn columnDADateTime;

            private global::System.Data.DataColumn columnDAMethodFileName;

            private global::System.Data.DataColumn columnDAMethodPathName;

            private global::System.Data.DataColumn columnDataFileName;

            private global::System.Data.DataColumn columnDataPathName;

            private global::System.Data.DataColumn columnDilution;

            private global::System.Data.DataColumn columnDualInjector;

            private global::System.Data.DataColumn columnDualInjectorExpectedBarcode;

            private global::System.Data.DataColumn columnDualInjectorVial;

            private global::System.Data.DataColumn columnDualInjectorVolume;

            private global::System.Data.DataColumn columnEquilibrationTime;

            private global::System.Data.DataColumn columnExpectedBarcode;

            private global::System.Data.DataColumn columnGraphicSampleChromatogram;

            private global::System.Data.DataColumn columnInjectionsPerPosition;

            private global::System.Data.DataColumn columnInjectorVolume;

            private global::System.Data.DataColumn columnInstrumentName;

            private global::System.Data.DataColumn columnInstrumentType;

            private global::System.Data.DataColumn columnISTDDilution;

            private global::System.Data.DataColumn columnLevelName;

            private global::System.Data.DataColumn columnLocked;

            private global::System.Data.DataColumn columnMatrixSpikeGroup;

            private global::System.Data.DataColumn columnOutlierCCTime;

            private global::System.Data.DataColumn columnPlateCode;

            private global::System.Data.DataColumn columnPlatePosition;

            private global::System.Data.DataColumn columnQuantitationMessage;

            private global::System.Data.DataColumn columnRackCode;

            private global::System.Data.DataColumn columnRackPosition;

            private global::System.Data.DataColumn columnSampleAmount;

            private global::System.Data.DataColumn columnSampleApproved;

            private global::System.Data.DataColumn columnSampleGroup;

            private global::System.Data.DataColumn columnSampleInformation;

            private global::System.Data.DataColumn columnSampleName;

            private global::System.Data.DataColumn columnSamplePosition;

            private global::System.Data.DataColumn columnSamplePrepFileName;

            private global::System.Data.DataColumn columnSamplePrepPathName;

            private global::System.Data.DataColumn columnSampleType;

            private global::System.Data.DataColumn columnSamplingDateTime;

            private global::System.Data.DataColumn columnSamplingTime;

            private global::System.Data.DataColumn columnTotalSampleAmount;

            private global::System.Data.DataColumn columnTrayName;

            private global::System.Data.DataColumn columnUserDefined;

            private global::System.Data.DataColumn columnUserDefined1;

            private global::System.Data.DataColumn columnUserDefined2;

            private global::System.Data.DataColumn columnUserDefined3;

            private global::System.Data.DataColumn columnUserDefined4;

            private global::System.Data.DataColumn columnUserDefined5;

            private global::System.Data.DataColumn columnUserDefined6;

            private global::System.Data.DataColumn columnUserDefined7;

            private global::System.Data.DataColumn columnUserDefined8;

            private global::System.Data.DataColumn columnUserDefined9;

            private global::System.Data.DataColumn columnVial;

            private BatchRowChangeEventHandler batchRowChanging;

            private BatchRowChangeEventHandler batchRowChanged;

            private BatchRowChangeEventHandler batchRowDeleting;

            private BatchRowChangeEventHandler batchRowDeleted;
            
            /// <summary>
            ///Gets called when the data of the input column 'BatchID' is about to be changed.
            ///</summary>
            public event global::System.Data.DataColumnChangeEventHandler BatchIDChanging {
                add {
                    this._BatchIDChanging += value;
                    // The table entry is replaced with the combined delegate after every add, so
                    // it always matches the field. When the last handler is removed the field is
                    // null, and null is what gets stored.
                    this._changingDelegateTable["BatchID"] = this._BatchIDChanging;
                }
                remove {
                    this._BatchIDChanging -= value;
                    // After the last handler is removed this stores null and does not delete the
                    // key, so anything reading the table has to handle a null value.
                    this._changingDelegateTable["BatchID"] = this._BatchIDChanging;
                }
            }
            
            /// <summary>
            ///Gets called when the data of the input column 'BatchID' has been changed.
            ///</summary>
            public event global::System.Data.DataColumnChangeEventHandler BatchIDChanged {
                add {
                    this._BatchIDChanged += value;
                    // The Changed table is kept in step with its field in the same way as the
                    // Changing table.
                    this._changedDelegateTable["BatchID"] = this._BatchIDChanged;
                }
                remove {
                    this._BatchIDChanged -= value;
                    this._changedDelegateTable["BatchID"] = this._BatchIDChanged;
                }
            }

            /// <summary>
            ///Gets called when the data of the input column 'SampleID' is about to be changed.
            ///</summary>
            public event global::System.Data.DataColumnChangeEventHandler SampleIDChanging {
                add {
                    this._SampleIDChanging += value;
                    this._changingDelegateTable["SampleID"] = this._SampleIDChanging;
                }
                remove {
                    this._SampleIDChanging -= value;
                    this._changingDelegateTable["SampleID"] = this._SampleIDChanging;
                }
            }
            
            /// <summary>
            ///Gets called when the data of the input column 'SampleID' has been changed.
            ///</summary>
            public event global::System.Data.DataColumnChangeEventHandler SampleIDChanged {
                add {
                    this._SampleIDChanged += value;
                    this._changedDelegateTable["SampleID"] = this._SampleIDChanged;
                }
                remove {
                    this._SampleIDChanged -= value;
                    this._changedDelegateTable["SampleID"] = this._SampleIDChanged;
                }
            }

            /// <summary>
            ///Gets called when the data of the input column 'AcqDateTime' is about to be changed.
            ///</summary>
            public event global::System.Data.DataColumnChangeEventHandler AcqDateTimeChanging {
                add {
                    this._AcqDateTimeChanging += value;
                    this._changingDelegateTable["AcqDateTime"] = this._AcqDateTimeChanging;
                }
                remove {
                    this._AcqDateTimeChanging -= value;
                    this._changingDelegateTable["AcqDateTime"] = this._AcqDateTimeChanging;
                }
            }
            
            /// <summary>
            ///Gets called when the data of the input column 'AcqDateTime' has been changed.
            ///</summary>
            public event global::System.Data.DataColumnChangeEventHandler AcqDateTimeChanged {
                add {
                    this._AcqDateTimeChanged += value;
                    this._changedDelegateTable["AcqDateTime"] = this._AcqDateTimeChanged;
                }
                remove {
                    this._AcqDateTimeChanged -= value;
                    this._changedDelegateTable["AcqDateTime"] = this._AcqDateTimeChanged;
                }
            }

            /// <summary>
            ///Gets called when the data of the input column 'AcqMethodFileName' is about to be changed.
            ///</summary>
            public event global::System.Data.DataColumnChangeEventHandler AcqMethodFileNameChanging {
                add {
                    this._AcqMethodFileNameChanging += value;
                    this._changingDelegateTable["AcqMethodFileName"] = this._AcqMethodFileNameChanging;
                }
                remove {
                    this._AcqMethodFileNameChanging -= value;
                    this._changingDelegateTable["AcqMethodFileName"] = this._AcqMethodFileNameChanging;
                }
            }
            
            /// <summary>
            ///Gets called when the data of the input column 'AcqMethodFileName' has been changed.
            ///</summary>
            public event global::System.Data.DataColumnChangeEventHandler AcqMethodFileNameChanged {
                add {
                    this._AcqMethodFileNameChanged += value;
                    this._changedDelegateTable["AcqMethodFileName"] = this._AcqMethodFileNameChanged;
                }
                remove {
                    this._AcqMethodFileNameChanged -= value;
                    this._changedDelegateTable["AcqMethodFileName"] = this._AcqMethodFileNameChanged;
                }
            }

            /// <summary>
            ///Gets called when the data of the input column 'AcqMethodPathName' is about to be changed.
            ///</summary>
            public event global::System.Data.DataColumnChangeEventHandler AcqMethodPathNameChanging {
                add {
                    this._AcqMethodPathNameChanging += value;
                    this._changingDelegateTable["AcqMethodPathName"] = this._AcqMethodPathNameChanging;
                }
                remove {
                    this._AcqMethodPathNameChanging -= value;
                    this._changingDelegateTable["AcqMethodPathName"] = this._AcqMethodPathNameChanging;
                }
            }
            
            /// <summary>
            ///Gets called when the data of the input column 'AcqMethodPathName' has been changed.
            ///</summary>
            public event global::System.Data.DataColumnChangeEventHandler AcqMethodPathNameChanged {
                add {
                    this._AcqMethodPathNameChanged += value;
                    this._changedDelegateTable["AcqMethodPathName"] = this._AcqMethodPathNameChanged;
                }
                remove {
                    this._AcqMethodPathNameChanged -= value;
                    this._changedDelegateTable["AcqMethodPathName"] = this._AcqMethodPathNameChanged;
                }
            }

            /// <summary>
            ///Gets called when the data of the input column 'AcqOperator' is about to be changed.
            ///</summary>
            public event global::System.Data.DataColumnChangeEventHandler AcqOperatorChanging {
                add {
                    this._AcqOperatorChanging += value;
                    this._changingDelegateTable["AcqOperator"] = this._AcqOperatorChanging;
                }
                remove {
                    this._AcqOperatorChanging -= value;
                    this._changingDelegateTable["AcqOperator"] = this._AcqOperatorChanging;
                }
            }
            
            /// <summary>
            ///Gets called when the data of the input column 'AcqOperator' has been changed.
            ///</summary>
            public event global::System.Data.DataColumnChangeEventHandler AcqOperatorChanged {
                add {
                    this._AcqOperatorChanged += value;
                    this._changedDelegateTable["AcqOperator"] = this._AcqOperatorChanged;
                }
                remove {
                    this._AcqOperatorChanged -= value;
                    this._changedDelegateTable["AcqOperator"] = this._AcqOperatorChanged;
                }
            }

            /// <summary>
            ///Gets called when the data of the input column 'BalanceOverride' is about to be changed.
            ///</summary>
            public event global::System.Data.DataColumnChangeEventHandler BalanceOverrideChanging {
                add {
                    this._BalanceOverrideChanging += value;
                    this._changingDelegateTable["BalanceOverride"] = this._BalanceOverrideChanging;
                }
                remove {
                    this._BalanceOverrideChanging -= value;
                    this._changingDelegateTable["BalanceOverride"] = this._BalanceOverrideChanging;
                }
            }
            
            /// <summary>
            ///Gets called when the data of the input column 'BalanceOverride' has been changed.
            ///</summary>
            public event global::System.Data.DataColumnChangeEventHandler BalanceOverrideChanged {
                add {
                    this._BalanceOverrideChanged += value;
                    this._changedDelegateTable["BalanceOverride"] = this._BalanceOverrideChanged;
                }
                remove {
                    this._BalanceOverrideChanged -= value;
                    this._changedDelegateTable["BalanceOverride"] = this._BalanceOverrideChanged;
                }
            }

            /// <summary>
            ///Gets called when the data of the input column 'Barcode' is about to be changed.
            ///</summary>
            public event global::System.Data.DataColumnChangeEventHandler BarcodeChanging {
                add {
                    this._BarcodeChanging += value;
                    this._changingDelegateTable["Barcode"] = this._BarcodeChanging;
                }
                remove {
                    this._BarcodeChanging -= value;
                    this._changingDelegateTable["Barcode"] = this._BarcodeChanging;
                }
            }
            
            /// <summary>
            ///Gets called when the data of the input column 'Barcode' has been changed.
            ///</summary>
            public event global::System.Data.DataColumnChangeEventHandler BarcodeChanged {
                add {
                    this._BarcodeChanged += value;
                    this._changedDelegateTable["Barcode"] = this._BarcodeChanged;
                }
                remove {
                    this._BarcodeChanged -= value;
                    this._changedDelegateTable["Barcode"] = this._BarcodeChanged;
                }
            }

            /// <summary>
            ///Gets called when the data of the input column 'CalibrationReferenceSampleID' is about to be changed.
            ///</summary>
            public event global::System.Data.DataColumnChangeEventHandler CalibrationReferenceSampleIDChanging {
                add {
                    this._CalibrationReferenceSampleIDChanging += value;
                    this._changingDelegateTable["CalibrationReferenceSampleID"] = this._CalibrationReferenceSampleIDChanging;
                }
                remove {
                    this._CalibrationReferenceSampleIDChanging -= value;
                    this._changingDelegateTable["CalibrationReferenceSampleID"] = this._CalibrationReferenceSampleIDChanging;
                }
            }
        }
    }
}
