/*
 * Defines a reversible command that sets one column of a target compound in the batch data set,
 * either for one sample or for every sample in the batch that holds that compound. Do selects the
 * matching target compound rows and wraps each in a SetCompoundAttribute child that snapshots the
 * row before writing; it throws if nothing matched. Undo and Redo replay the children. OldValue
 * reads the current value on demand for the description, and GetActionString formats a
 * single-sample or an all-samples message, condensing IntegrationParameters strings first.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Agilent.MassSpectrometry.CommandModel;
using Agilent.MassSpectrometry.CommandModel.Model;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    [CommandClass("QuantSetTargetCompoundAttribute")]
    public sealed class CmdSetTargetCompoundAttribute : AppCommandBase
    {
        private short batch;
        private short sample;
        private short compound;
        private string name;
        private object value;
        private object oldValue;
        /// <summary>
        /// When true, Do and OldValue ignore the sample id and match rows by batch and compound;
        /// the sample id still picks the row that supplies the compound name in GetActionString.
        /// </summary>
        private bool applyAll;

        /// <summary>
        /// Filled by Do rather than by the constructor, so Undo and Redo act only on the rows
        /// chosen when Do ran.
        /// </summary>
        private List<SetCompoundAttribute> children;

        [CommandEntry()]
        public CmdSetTargetCompoundAttribute(AppCommandContext context, short batchId, short sampleId, short compoundId, string columnName, object newValue, bool applyAllSamples)
            : base(context)
        {
            this.batch = batchId;
            this.sample = sampleId;
            this.compound = compoundId;
            this.name = columnName;
            this.value = newValue;
            this.applyAll = applyAllSamples;
            children = new List<SetCompoundAttribute>();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && children != null)
            {
                foreach (SetCompoundAttribute cmd in children)
                {
                    cmd.Dispose();
                }
                children.Clear();
                children = null;
            }
            base.Dispose(disposing);
        }

        // Every command must implement this method
        public override object Do()
        {
            if (applyAll)
            {
                // The filter is a DataTable.Select expression that joins the schema's batch and
                // compound column names with the numeric ids, giving something like <batch
                // column>=1 AND <compound column>=5.
                QuantitationDataSet.TargetCompoundRow[] rows = (QuantitationDataSet.TargetCompoundRow[])
                    Context.BatchDataSet.TargetCompound.Select(
                        SchemaConsts.TargetCompoundBatchID + "=" + batch + " AND " +
                        SchemaConsts.TargetCompoundCompoundID + "=" + compound);
                foreach (QuantitationDataSet.TargetCompoundRow row in rows)
                {
                    // Rows whose sample has no sample type, or has the type None, are left out of
                    // the all-samples change.
                    if (!row.BatchRowParent.IsSampleTypeNull() && SampleType.None.ToString() != row.BatchRowParent.SampleType)
                    {
                        children.Add(new SetCompoundAttribute(row.BatchID, row.SampleID, row.CompoundID, name, value));
                    }
                }
            }
            else
            {
                children.Add(new SetCompoundAttribute(batch, sample, compound, name, value));
            }

            // With applyAll, finding no qualifying row leaves the list empty, and the command
            // fails before anything is written.
            if (children.Count == 0)
            {
                throw new ApplicationCommandException(ExceptionMessages.TargetCompoundNotFound);
            }

            // Each child looks its row up again and throws if the row is gone; by then, earlier
            // children have already written their change.
            foreach (SetCompoundAttribute child in children)
            {
                child.Do(this.Context);
            }

            return null;
        }

        public override object Undo()
        {
            // Each child restores its own snapshot, in the order the children were applied.
            foreach (SetCompoundAttribute child in children)
            {
                child.Undo(this.Context);
            }
            return null;
        }

        public override object Redo()
        {
            foreach (SetCompoundAttribute child in children)
            {
                child.Redo(this.Context);
            }
            return null;
        }

        public override CommandType Type
        {
            get { return CommandType.ReversibleDatasetChangeCommand; }
        }

        public override bool Reversible
        {
            get { return true; }
        }

        public string Name { get { return name; } }
        
        public object Value { get { return value; } }

        public object OldValue 
        {
            get
            {
                // Null also means "not yet read", so a column holding DBNull is looked up again on
                // every access.
                if (oldValue == null)
                {
                    if (applyAll)
                    {
                        string whereClause = SchemaConsts.TargetCompoundBatchID + "=" + batch + " AND " +
                                             SchemaConsts.TargetCompoundCompoundID + "=" + compound;
                        QuantitationDataSet.TargetCompoundRow[] rows = (QuantitationDataSet.TargetCompoundRow[])
                            Context.BatchDataSet.TargetCompound.Select(whereClause);
                        if (rows != null && rows.Length > 0)
                        {
                            // In the all-samples case, the old value shown is the one from the
                            // first row the filter returns, which can differ from the other rows.
                            oldValue = (rows[0].IsNull(name))? null : rows[0][name];
                        }
                    }
                    else
                    {
                        TargetCompoundRowId rowId = new TargetCompoundRowId(batch, sample, compound);
                        QuantitationDataSet.TargetCompoundRow tc = (QuantitationDataSet.TargetCompoundRow) rowId.FindRow(this.Context.BatchDataSet);
                        oldValue = (tc.IsNull(name))? null : tc[name];
                    }
                }
                return oldValue;
            }
        }

        public override object[] GetParameters()
        {
            object[] parameters = { batch, sample, compound, name, value, applyAll };
            return parameters;
        }

        public override string GetActionString()
        {
            string actionString = null;
            object newValue = value;
            try
            {
                object oldVal = OldValue;
                if (name == "IntegrationParameters")
                {
                    // Integrator parameter strings are condensed so the message shows a short form
                    // rather than the full stored text.
                    newValue = GeneralIntegrator.CondenseIntegratorParameterString((string)newValue);
                    oldVal = GeneralIntegrator.CondenseIntegratorParameterString((string)oldVal);
                }
                TargetCompoundRowId rowId = new TargetCompoundRowId(batch, sample, compound);
                QuantitationDataSet.TargetCompoundRow row = (QuantitationDataSet.TargetCompoundRow)rowId.FindRow(this.Context.BatchDataSet);
                string compoundName = row.GetCompoundName();

                if (applyAll)
                {
                    actionString = String.Format(CultureInfo.CurrentUICulture,
                                                ActionStrings.CmdSetTargetCompoundAttributeAllSamples, name, newValue, compoundName, oldVal);
                }
                else
                {
                    QuantitationDataSet.BatchRow batchRow = row.BatchRowParent;
                    string fileName = (batchRow.IsDataFileNameNull() ? string.Empty : batchRow.DataFileName);
                    actionString = String.Format(CultureInfo.CurrentUICulture,
                                                ActionStrings.CmdSetTargetCompoundAttribute, name, newValue, compoundName, fileName, oldVal);
                }
            }
            catch (Exception)
            {
                // The fallback shows the compound and sample ids and is used when any lookup or
                // cast above throws.
                actionString = String.Format(CultureInfo.CurrentUICulture,
                                ActionStrings.CmdSetTargetCompoundAttributeUnknown, name, newValue, compound, sample);
            }

            return actionString;
        }

    } // Class CmdSetTargetCompoundAttribute
 }
