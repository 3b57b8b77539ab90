/*
 * Sets one column of a sample found by name, creating the sample first if none has that name. It
 * records whether it created the sample. Undo then either removes the whole sample or writes the
 * old column value back, and Redo recreates the sample before setting the value when needed.
 */
using System;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.ReportFixedGraphics.Commands
{
    #region SetSampleColumn
    public class SetSampleColumn : CommandBase
    {
        #region Data
        private string m_sampleName = null;
        /// <summary>
        /// Set to true when Do found no sample with the name and created one. It decides what Undo
        /// and Redo do.
        /// </summary>
        private bool m_createSample = false;
        private string m_name = null;
        private object m_value = null;
        private object m_oldValue = null;
        #endregion

        #region Construction, Destruction, Disposal
        public SetSampleColumn(Context context, string sampleName, string name, object value)
            : base(context)
        {
            m_sampleName = sampleName;
            m_name = name;
            m_value = value;
        }
        #endregion

        #region CommandBase Implementation
        public override CommandModel.Model.CommandType Type
        {
            get { return CommandModel.Model.CommandType.GeneratesData; }
        }

        public override bool Reversible
        {
            get { return true; }
        }

        public override object Do()
        {
            ReportFixedGraphicsDataSet.SampleRow sample = this.Context.DataSet.Sample.FindBySampleName(m_sampleName);

            if (sample == null)
            {
                // Example: for a name with no sample, Do creates the sample and sets the column,
                // and Undo removes the sample instead of restoring a column value. In this case
                // the old value stays null.
                m_createSample = true;
                this.Context.NewSample(m_sampleName);
                this.Context.SetSampleColumn(m_sampleName, m_name, m_value);
            }

            else
            {
                // The old value is only read when the sample already exists.
                m_oldValue = sample[m_name];
                this.Context.SetSampleColumn(m_sampleName, m_name, m_value);
            }

            return null;
        }

        public override object Undo()
        {
            // Removing the created sample also removes the value that Do set in it.
            if (m_createSample)
                Context.RemoveSample(m_sampleName);

            else
            {
                this.Context.DataSet.Sample.FindBySampleName(m_sampleName);
                Context.SetSampleColumn(m_sampleName, m_name, m_oldValue);
            }

            return null;
        }

        public override object Redo()
        {
            // Redo creates the sample again before the write only when Do had to create it.
            if (m_createSample)
                Context.NewSample(m_sampleName);

            Context.SetSampleColumn(m_sampleName, m_name, m_value);
            return null;
        }

        public override object[] GetParameters()
        {
            return new object[] { m_sampleName, m_name, m_value };
        }
        #endregion
    }
    #endregion
}
