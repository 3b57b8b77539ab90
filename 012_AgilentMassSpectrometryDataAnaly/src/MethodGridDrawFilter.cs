using System;
using System.Diagnostics;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Grid;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
	internal class MethodGridDrawFilter : GridControlDrawFilterBase
	{
		private const string CatError = "[ERROR] MethodGridDrawFilter";

		#region Fields

		private MethodGridCtrl m_grid;

		#endregion

		#region Construction & Destruction

		internal MethodGridDrawFilter(MethodGridCtrl grid)
		{
			m_grid = grid;

		}

		#endregion

		private static bool MatchTaskColumn(string columnKey, string scanType)
		{
			bool match = false;
			ScanType type = (ScanType)Enum.Parse(typeof(ScanType), scanType);
			switch (type)
			{
				case ScanType.Scan:
					match = (SchemaConsts.TargetCompoundSelectedMZ == columnKey || SchemaConsts.TargetCompoundMZ == columnKey);
					break;

				case ScanType.ProductIonScan:
				case ScanType.NeutralGainScan:
					match = (SchemaConsts.TargetCompoundMZ == columnKey || SchemaConsts.TargetCompoundMZScanRangeLow == columnKey || SchemaConsts.TargetCompoundMZScanRangeHigh == columnKey);
					break;
				case ScanType.ParentIonScan:
				case ScanType.SimultaneousRotatingScan:
					match = (SchemaConsts.TargetCompoundMZ == columnKey);
					break;
				case ScanType.NeutralLossScan:
					match = (SchemaConsts.TargetCompoundSelectedMZ == columnKey || SchemaConsts.TargetCompoundMZ == columnKey || SchemaConsts.TargetCompoundMZScanRangeLow == columnKey || SchemaConsts.TargetCompoundMZScanRangeHigh == columnKey);
					break;
				case ScanType.FragmentorScan:
					match = (SchemaConsts.TargetCompoundSelectedMZ == columnKey || SchemaConsts.TargetCompoundMZ == columnKey || SchemaConsts.TargetCompoundMZScanRangeLow == columnKey || SchemaConsts.TargetCompoundMZScanRangeHigh == columnKey);
					break;
				case ScanType.MultipleReactionMonitoring:
				case ScanType.Mixed:
					match = (SchemaConsts.TargetCompoundSelectedMZ == columnKey || SchemaConsts.TargetCompoundMZ == columnKey || SchemaConsts.TargetCompoundMZScanRangeLow == columnKey || SchemaConsts.TargetCompoundMZScanRangeHigh == columnKey || SchemaConsts.TargetCompoundNeutralLossGain == columnKey);
					break;
			}
			return match;
		}

		public override bool DrawElement(DrawPhase drawPhase, ref UIElementDrawParams drawParams)
		{
			if (base.DrawElement(drawPhase, ref drawParams))
			{
				return true;
			}

			CellUIElement ctCellUIElement = drawParams.Element.GetAncestor(typeof(CellUIElement)) as CellUIElement;
			if (ctCellUIElement == null)
			{
				return false;
			}

			UltraGridCell cell = ctCellUIElement.Cell;
			bool isSelected = cell.Selected || cell.Row.Selected;
			string bandName = cell.Row.Band.Key;
			string columnName = cell.Column.Key;

			MethodTaskColumns taskColumns = m_grid.TaskColumns;

			bool handled = false;
			if (MethodEditTaskMode.Acquisition == taskColumns.TaskMode)
			{
				if (SchemaConsts.RelationFkBatchTargetCompound == bandName)
				{
					if (SchemaConsts.TargetCompoundSelectedMZ == columnName || SchemaConsts.TargetCompoundMZ == columnName || SchemaConsts.TargetCompoundMZScanRangeLow == columnName || SchemaConsts.TargetCompoundMZScanRangeHigh == columnName || SchemaConsts.TargetCompoundNeutralLossGain == columnName)
					{
						handled = true;
						try
						{
							string type = (cell.Row.Cells[SchemaConsts.TargetCompoundScanType].Value).ToString();
							if (MatchTaskColumn(columnName, type))
							{
								drawParams.AppearanceData.BackColor = isSelected ? taskColumns.ActiveCellHighlightBackColor : taskColumns.ActiveCellBackColor;
								drawParams.AppearanceData.ForeColor = isSelected ? taskColumns.ActiveCellHighlightForeColor : taskColumns.ActiveCellForeColor;
							}
						}
						catch (ArgumentException ex)
						{
#if TRACE
							Trace.WriteLineIf(ts.TraceError, ex, CatError);
#endif
						}
						catch (System.Exception ex)
						{
#if TRACE
							Trace.WriteLineIf(ts.TraceError, ex, CatError);
#endif
							throw;
						}
					}
				}
			}

			if (!handled && taskColumns.IsMarkedColumn(bandName, columnName))
			{
				drawParams.AppearanceData.BackColor = isSelected ? taskColumns.ActiveCellHighlightBackColor : taskColumns.ActiveCellBackColor;
				drawParams.AppearanceData.ForeColor = isSelected ? taskColumns.ActiveCellHighlightForeColor : taskColumns.ActiveCellForeColor;
			}

			return false;
		}

		public override DrawPhase GetPhasesToFilter(ref UIElementDrawParams drawParams)
		{
			DrawPhase drawPhase = base.GetPhasesToFilter(ref drawParams);
			if (drawParams.Element.GetContext(typeof(UltraGridCell)) != null)
			{
				drawPhase |= DrawPhase.BeforeDrawBackColor;
			}
			return drawPhase;
		}
	}
}
