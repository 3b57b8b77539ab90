using System;
using System.Data;
using Infragistics.Win.UltraWinGrid;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Grid
{
    /// <summary>
    /// Lets through the compound rows of the method table that the grid's time-segment filter
    /// accepts (all of them, or the target compounds of one time segment).
    /// </summary>
    public class CompoundFilterCondition : FilterCondition
    {
        private readonly MethodGridCtrl m_grid;

        public CompoundFilterCondition(MethodGridCtrl grid)
        {
            m_grid = grid;
        }

        public override bool MeetsCriteria(UltraGridRow row)
        {
            TimeSegmentFilterInfo filter = m_grid.TimeSegmentFilterInfo;
            DataRowView view = row.ListObject as DataRowView;
            QuantitationDataSet.TargetCompoundRow compound = view == null ? null : view.Row as QuantitationDataSet.TargetCompoundRow;
            if (filter == null || compound == null)
                return true;
            return filter.Accepts(compound.IsTimeSegmentNull() ? -1 : compound.TimeSegment);
        }
    }
}
