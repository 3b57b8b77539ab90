/*
 * Defines a composite command that removes several samples as one reversible dataset change,
 * holding one CmdRemoveSample child per sample. Children come either from the id array given to
 * the command entry constructor or from later RemoveSample calls, and the composite base carries
 * them out. GetParameters rebuilds the id list from the children, so the recorded parameters match
 * what was queued. GetActionString puts the child count first, then each child's own description.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using Agilent.MassSpectrometry.CommandModel;
using Agilent.MassSpectrometry.CommandModel.Model;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    [CommandClass("QuantRemoveSamples")]
    public class CmdRemoveSamples : CmdCompositeBase<CmdRemoveSample>
    {
        /// <summary>
        /// Starts with no children; callers then queue samples through RemoveSample.
        /// </summary>
        public CmdRemoveSamples(AppCommandContext context)
            : this(context, null)
        { }

        [CommandEntry]
        public CmdRemoveSamples(AppCommandContext context, SampleRowId[] sampleRowIds)
            : base(context, CommandType.ReversibleDatasetChangeCommand)
        {
            // A null array leaves the composite empty instead of failing.
            if (sampleRowIds != null)
            {
                foreach (SampleRowId sampleRowId in sampleRowIds)
                {
                    RemoveSample(sampleRowId.BatchId, sampleRowId.SampleId);
                }
            }
        }

        public void RemoveSample(short batchId, short sampleId)
        {
            this.Add(new CmdRemoveSample(this.Context, batchId, sampleId));
        }

        public override object[] GetParameters()
        {
            List<SampleRowId> sampleRowIds = new List<SampleRowId>();
            foreach (CmdRemoveSample cmd in this.Commands)
            {
                sampleRowIds.Add(new SampleRowId(cmd.RowId.BatchId, cmd.RowId.SampleId));
            }

            return new object[] { new SampleRowIdsParameter(sampleRowIds) };
        }

        public override string GetActionString()
        {
            StringBuilder actionString = new StringBuilder(256);
            // The count printed first is the number of queued children, for example 3 after three
            // samples were added.
            actionString.Append(String.Format(CultureInfo.CurrentUICulture, ActionStrings.CmdRemoveSamples, Commands.Count));
            try
            {
                foreach (CmdRemoveSample cmd in this.Commands)
                {
                    actionString.Append(cmd.GetActionString());
                    actionString.Append(ActionStrings.SampleListSeparator);
                }
            }
            catch (Exception)
            {
                actionString.Append(ActionStrings.CmdRemoveSamplesUnknown);
            }

            return actionString.ToString();
        }

    }
}
