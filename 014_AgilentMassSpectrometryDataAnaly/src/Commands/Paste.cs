/*
 * A composite paste command. Callers queue child commands that start a new compound, fill its
 * columns, commit it, or set columns of existing compounds, and the composite runs them in the
 * order they were queued.
 */
using System;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.ReportFixedGraphics.Commands
{
    [Agilent.MassSpectrometry.CommandModel.CommandClass,
    ]
    public class Paste : CompositeCommandBase
    {
        #region Construction, Destruction, Disposal
        public Paste(Context context)
            : base(context)
        {}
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
        #endregion

        #region Implementation
        public void StartNewCompound()
        {
            // The new compound is started without an initial column value, so only later
            // SetNewCompoundColumn children fill it.
            Add(new StartNewCompound(this.Context, null, null));
        }

        public void SetNewCompoundColumn(string name, object value)
        {
            Add(new SetNewCompoundColumn(this.Context, name, value));
        }

        public void CommitNewCompound()
        {
            // This should be queued after the start and the column settings. If a commit check
            // fails with AppException, the composite undoes the children that already ran.
            Add(new CommitNewCompound(this.Context));
        }

        public void SetCompoundColumn(string compoundName, string name, object value)
        {
            Add(new SetCompoundColumn(this.Context, compoundName, name, value));
        }
        #endregion

        public override object[] GetParameters()
        {
            return new object[0];
        }
    }
}
