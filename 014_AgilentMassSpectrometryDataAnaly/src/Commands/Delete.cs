/*
 * A composite delete command. Callers queue one child command for each item to delete, and running
 * the composite performs them in order with the rollback and undo handling of
 * CompositeCommandBase.
 */
using System;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.ReportFixedGraphics.Commands
{
    [Agilent.MassSpectrometry.CommandModel.CommandClass,
    ]
    public class Delete : CompositeCommandBase
    {
        #region Construction, Destruction, Disposal
        public Delete(Context context)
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
        public void DeleteColumn(string compoundName, string columnName)
        {
			// The compound name column is cleared to an empty string rather than to null, while
			// any other column is set to null. The column-name comparison ignores case.
			if (string.Compare(this.Context.DataSet.Compound.CompoundNameColumn.ColumnName, columnName, true) == 0)
				Add(new SetCompoundColumn(this.Context, compoundName, columnName, string.Empty));
			else
				Add(new SetCompoundColumn(this.Context, compoundName, columnName, null));
        }

        public void DeleteNewCompoundColumn(string columnName)
        {
            // A column of the new compound is cleared by setting it to null.
            Add(new SetNewCompoundColumn(this.Context, columnName, null));
        }

        public void DeleteCompound(string compoundName)
        {
            Add(new DeleteCompound(this.Context, compoundName));
        }

        public void DeleteNewCompound()
        {
            // Deleting the new compound is done by cancelling new-compound mode.
            Add(new CancelNewCompound(this.Context));
        }
        #endregion

        public override object[] GetParameters()
        {
            return new object[0];
        }
    }
}
