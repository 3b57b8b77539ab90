using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Security;
using System.Security.Permissions;
using System.Windows.Forms;

using Agilent.MassSpectrometry.DataAnalysis;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Agts.CompoundSetup;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Dialogs;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Grid;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils;
using Agilent.MassSpectrometry.DataAnalysis.Quantitation.Definitions;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Agilent.MassSpectrometry.CommandModel.Model;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    /// <summary>
    /// Summary description for MethodGridCtrlBase.
    /// </summary>
    public class MethodGridCtrlBase : GridControlBase
	{
		#region Constants

		const string CatEnter = "[ENTER] MethodGridCtrlBase";
		const string CatFinish = "[FINISH] MethodGridCtrlBase";
		const string CatError = "[ERROR] MethodGridCtrlBase";

		#endregion

		#region Fields

		private PresentationState m_state;

		private bool m_cellEditError = false;

		#endregion

		#region Construction & Destruction

		public MethodGridCtrlBase()
		{
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				m_state = null;
			}
			base.Dispose(disposing);
		}

		#endregion

		#region Public properties

		internal PresentationState PresentationState
		{
			get { return m_state; }
		}

        internal bool CellEditError
        {
            get { return m_cellEditError; }
        }

		#endregion

		#region Public methods

		public override void SetDefaultBehavior()
		{
			base.SetDefaultBehavior();

			base.DisplayLayout.Override.SelectTypeRow = SelectType.Single;
			base.DisplayLayout.Override.SelectTypeCell = SelectType.Single;
			base.DisplayLayout.Override.RowFilterAction = RowFilterAction.HideFilteredOutRows;
			base.DisplayLayout.Override.RowFilterMode = RowFilterMode.AllRowsInBand;
		}

		public virtual void SetPresentationState(PresentationState state)
		{
			if (state == null)
			{
				throw new ArgumentNullException("state");
			}

			m_state = state;
		}

		#endregion

		#region Protected methods

		protected override bool IsEditable(UltraGridCell cell)
		{
			if (m_state == null)
			{
				return false;
			}

			if (m_state.Context.IsCommandRunning)
			{
				return false;
			}

			if (cell != null  &&  cell.Column.PropertyDescriptor.IsReadOnly)
			{
				return false;
			}

			DataRowView rowView = cell != null ? cell.Row.ListObject as DataRowView : null;
			DataRow dataRow = rowView != null ? rowView.Row : null;
			if (dataRow is QuantitationDataSet.TargetCompoundRow || dataRow is QuantitationDataSet.TargetQualifierRow || dataRow is QuantitationDataSet.CalibrationRow)
			{
				// Don't allow to edit transition
				if (SchemaConsts.TargetCompoundTransition == cell.Column.Key)
				{
					return false;
				}

				// Integrator and integration parameters columns are edited in dialogs
				if (IsIntegratorColumn(cell.Column) || IsIntegrationParametersColumn(cell.Column))
				{
					return false;
				}

				// Editable unless the column is read-only
				if (!cell.Column.PropertyDescriptor.IsReadOnly)
				{
					return true;
				}

			}

			if (cell != null && cell.Row.ListObject is BatchAttributes)
			{
				return true;
			}

			return false;
		}

		protected override bool CheckCellValue(UltraGridCell cell, object newValue)
		{
			if (newValue != null && cell.Column.PropertyDescriptor is IstdCompoundNamePropertyDescriptor)
			{
				return newValue.GetType() == cell.Column.DataType;
			}
			return base.CheckCellValue(cell, newValue);
		}

		protected override void OnAfterEnterEditMode()
		{
			base.OnAfterEnterEditMode();

			m_cellEditError = false;
		}

		protected override void OnBeforeCellUpdate(Infragistics.Win.UltraWinGrid.BeforeCellUpdateEventArgs e)
		{
			base.OnBeforeCellUpdate(e);

			if (e.Cancel)
			{
				return;
			}

			e.Cancel = true;

			if (!IsEditable(e.Cell))
			{
				return;
			}

			AppCommandBase cmd = MethodDataView.CreateCommand(m_state.Context, e.Cell.Row.ListObject, e.Cell.Column.PropertyDescriptor.Name, e.NewValue);
			if (cmd != null)
			{
				using (new ShowWaitCursor(this))
				{
					object result;
					m_state.ExecuteCommand(this, cmd, out result);
				}
			}
		}

		protected override void OnCellDataError(Infragistics.Win.UltraWinGrid.CellDataErrorEventArgs e)
		{
			base.OnCellDataError(e);

			e.StayInEditMode = false;

			m_cellEditError = true;
		}

		protected override void OnBeforeCellListDropDown(CancelableCellEventArgs e)
		{
			base.OnBeforeCellListDropDown(e);

			if (!IsEditable(e.Cell))
			{
				e.Cancel = true;
				return;
			}

            if (SchemaConsts.IstdCompoundName == e.Cell.Column.Key)
            {
                QuantitationDataSet.TargetCompoundRow compoundRow = e.Cell.Row.ListObject as DataRowView != null ? ((DataRowView)e.Cell.Row.ListObject).Row as QuantitationDataSet.TargetCompoundRow : null;
                if (compoundRow == null)
                {
                    e.Cancel = true;
                    return;
                }
                ValueList valueList = e.Cell.Column.ValueList as ValueList;
                valueList.ValueListItems.Clear();
                foreach (object name in IstdCompoundNamePropertyDescriptor.GetSelections(compoundRow))
                {
                    valueList.ValueListItems.Add(name);
                }
            }
            else if (SchemaConsts.RelationFkBatchTargetCompound == e.Cell.Band.Key && SchemaConsts.TargetCompoundSelectedMZ == e.Cell.Column.Key || SchemaConsts.RelationFkTargetCompoundTargetQualifier == e.Cell.Band.Key && SchemaConsts.TargetCompoundSelectedMZ == e.Cell.Column.Key)
            {
                ValueList selectedMZValueList = e.Cell.Column.ValueList as ValueList;
                if (selectedMZValueList != null)
                {
                    double? currentValue = null;
                    if (e.Cell.Value is Double)
                    {
                        currentValue = (double)e.Cell.Value;
                    }
                    InitSelectedMZValueList(selectedMZValueList, e.Cell.Column.Format, currentValue);
                    return;
                }
            }
            else if (SchemaConsts.TargetCompoundMZ == e.Cell.Column.Key && SchemaConsts.RelationFkBatchTargetCompound == e.Cell.Band.Key)
            {
                QuantitationDataSet.TargetCompoundRow compoundRow = e.Cell.Row.ListObject as DataRowView != null ? ((DataRowView)e.Cell.Row.ListObject).Row as QuantitationDataSet.TargetCompoundRow : null;
                if (compoundRow != null)
                {
                    ValueList mzValueList = e.Cell.Column.ValueList as ValueList;
                    if (mzValueList != null)
                    {
                        InitMZValueList(mzValueList, compoundRow, null, e.Cell.Column.Format, compoundRow.IsMZNull() ? 0.0 : compoundRow.MZ);
                        return;
                    }
                }
                else
                {
                    e.Cancel = true;
                    return;
                }
            }
            else if (SchemaConsts.TargetQualifierMZ == e.Cell.Column.Key)
            {
                if (SchemaConsts.RelationFkTargetCompoundTargetQualifier == e.Cell.Band.Key || SchemaConsts.TargetQualifierTableName == e.Cell.Band.Key)
                {
                    QuantitationDataSet.TargetQualifierRow qualifierRow = e.Cell.Row.ListObject as DataRowView != null ? ((DataRowView)e.Cell.Row.ListObject).Row as QuantitationDataSet.TargetQualifierRow : null;
                    if (qualifierRow != null)
                    {
                        ValueList mzValueList = e.Cell.Column.ValueList as ValueList;
                        if (mzValueList != null)
                        {
                            InitMZValueList(mzValueList, qualifierRow.TargetCompoundRowParent, qualifierRow, e.Cell.Column.Format, qualifierRow.IsMZNull() ? 0 : qualifierRow.MZ);
                            return;
                        }
                    }
                    else
                    {
                        e.Cancel = true;
                        return;
                    }
                }
            }
            else if (SchemaConsts.SignalType == e.Cell.Column.Key || SchemaConsts.SignalInstance == e.Cell.Column.Key || SchemaConsts.SignalName == e.Cell.Column.Key)
            {
                if (SchemaConsts.RelationFkBatchTargetCompound == e.Cell.Band.Key)
                {
                    ValueList valueList = e.Cell.Column.ValueList as ValueList;
                    if (valueList != null)
                    {
                        object value = e.Cell.Value;
                        InitSignalValueList(valueList, e.Cell.Column.Key, value != null ? value.ToString() : null);
                    }
                }
            }
		}

        protected override void OnAfterCellListCloseUp(CellEventArgs e)
        {
            base.OnAfterCellListCloseUp(e);
            if (SchemaConsts.IstdCompoundName == e.Cell.Column.Key)
            {
                ValueList valueList = e.Cell.Column.ValueList as ValueList;
                if (valueList != null)
                {
                    valueList.ValueListItems.Clear();
                }
            }
        }

        protected override void OnClickCellButton(CellEventArgs e)
        {
            base.OnClickCellButton(e);

            UltraGridColumn column = e.Cell.Column;

            if (IsIntegratorColumn(column) || IsIntegrationParametersColumn(column))
            {
                OnClickIntegratorCellButton(e);
                return;
            }

            if (SchemaConsts.BatchLibraryPathFileName == column.Key)
            {
                OnClickLibraryPathCellButton(e);
            }

        }


		private void OnClickIntegratorCellButton(CellEventArgs e)
		{
			UltraGridColumn column = e.Cell.Column;
			DataRow dataRow = e.Cell.Row.ListObject is DataRowView ? ((DataRowView)e.Cell.Row.ListObject).Row : null;
			if (dataRow == null)
			{
				return;
			}

			QuantitationDataSet.TargetCompoundRow compoundRow = dataRow as QuantitationDataSet.TargetCompoundRow;
			if (compoundRow != null)
			{
				using (MethodCompoundIntegrationDialog dlg = new MethodCompoundIntegrationDialog(m_state, compoundRow))
				{
					if (IsIntegratorColumn(column))
					{
						dlg.ActivateIntegratorTypePage();
					}
					else if (IsIntegrationParametersColumn(column))
					{
						dlg.ActivateParametersPage();
					}
					dlg.ShowDialog(this);
				}
			}
			else
			{
				QuantitationDataSet.TargetQualifierRow qualifierRow = dataRow as QuantitationDataSet.TargetQualifierRow;
				if (qualifierRow != null)
				{
					using (MethodQualifierIntegrationDialog dlg = new MethodQualifierIntegrationDialog(m_state, qualifierRow))
					{
						dlg.ActivateParametersPage();
						dlg.ShowDialog(this);
					}
				}
			}
		}

        private void OnClickLibraryPathCellButton(CellEventArgs e)
        {
            string fileName = e.Cell.Value as string;

            using (LibraryDialog dlg = new LibraryDialog())
            {
                if (!string.IsNullOrEmpty(fileName))
                {
                    try
                    {
                        // Safely due to try..catch block
                        fileName = Path.GetDirectoryName(fileName);
                        if (Directory.Exists(fileName))
                        {
                            dlg.InitialDir = fileName;
                        }
                    }
                    catch (IOException ex)
                    {
#if TRACE
                        Trace.WriteLineIf(ts.TraceError, ex, CatError);
#endif
                    }
                }

                try
                {
                    // Explicitly demand unmanaged code permission.
                    SecurityPermission securityPermission = new SecurityPermission(SecurityPermissionFlag.UnmanagedCode);
                    securityPermission.Demand();
                }
                catch (SecurityException ex)
                {
#if TRACE
                    Trace.WriteLineIf(ts.TraceError, ex, CatError);
#endif
                    Utilities.ShowExceptionMessage(this, ex);
                    return;
                }

                if (dlg.ShowDialog(this))
                {
                    CmdSetBatchExtendedProperty cmd = new CmdSetBatchExtendedProperty(m_state.Context, -1, e.Cell.Column.Key, dlg.Directories);

                    object result;
                    m_state.ExecuteCommand(this, cmd, out result);
                }
            }
        }


		internal static bool IsIntegratorColumn(UltraGridColumn column)
		{
			if (SchemaConsts.RelationFkBatchTargetCompound == column.Band.Key
			 && SchemaConsts.TargetCompoundIntegrator == column.Key)
			{
				return true;
			}

			return false;
		}

		internal static bool IsIntegrationParametersColumn(UltraGridColumn column)
		{
			if (SchemaConsts.RelationFkBatchTargetCompound == column.Band.Key
			 && SchemaConsts.TargetCompoundIntegrationParameters == column.Key)
			{
				return true;
			}

			if (SchemaConsts.RelationFkTargetCompoundTargetQualifier == column.Band.Key
			 && SchemaConsts.TargetCompoundIntegrationParameters == column.Key)
			{
				return true;
			}

			return false;
		}

		private void InitSignalValueList(ValueList valueList, string colName, string currValue)
		{
			valueList.ValueListItems.Clear();

			MethodSetupSession session = MethodSetupSession.GetInstance(m_state.Context);
			ICompoundSetup iMethodSetup = session != null ? session.CompoundSetup : null;
			if (iMethodSetup == null)
			{
				return;
			}
            if (iMethodSetup.FileInformation == null)
            {
                return;
            }

			Dictionary<string, string> collect = new Dictionary<string, string>();

			Signal[] signals = null;
			try
			{
				signals = iMethodSetup.GetAcquiredSignals();
			}
			catch (NullReferenceException)
			{
			}
			if (signals != null)
			{
				for (int i = 0; i < signals.Length; i++)
				{
					string dataValue;
					switch (colName)
					{
						case SchemaConsts.SignalType:
							dataValue = signals[i].DeviceName;
							break;
						case SchemaConsts.SignalInstance:
							dataValue = signals[i].OrdinalNumber.ToString(CultureInfo.InvariantCulture);
							break;
						case SchemaConsts.SignalName:
							dataValue = signals[i].SignalName;
							break;
						default:
							return;
					}

					if (!collect.ContainsKey(dataValue))
					{
						collect.Add(dataValue, dataValue);
					}
				}
			}

			foreach (string dataValue in collect.Keys)
			{
				valueList.ValueListItems.Add(dataValue, dataValue);
			}

			if (currValue != null)
			{
				for (int i = 0; i < valueList.ValueListItems.Count; i++)
				{
					if (currValue.Equals(valueList.ValueListItems[i].DataValue))
					{
						valueList.SelectedIndex = i;
						break;
					}
				}
			}
		}

		private void InitSelectedMZValueList(ValueList valueList, string format, double? currValue)
		{
			valueList.ValueListItems.Clear();

			Dictionary<double, double> collect = new Dictionary<double, double>();

			MethodSetupSession session = MethodSetupSession.GetInstance(m_state.Context);
			ICompoundSetup iMethodSetup = session.CompoundSetup;
			try
			{
				if (iMethodSetup != null && iMethodSetup.FileInformation != null && iMethodSetup.FileInformation.MSScanFileInformation != null)
				{
					try
					{
						IRange[] ranges = iMethodSetup.FileInformation.MSScanFileInformation.MRMTransitions;
						if (ranges != null)
						{
							for (int i = 0; i < ranges.Length; i++)
							{
								IRange range = ranges[i];
								double d = RoundMz(range.Start, range);
								collect[d] = d;
							}
						}
					}
					catch (System.NotImplementedException)
					{ }

				}
			}
			catch (NullReferenceException)
			{ }

			foreach (double k in collect.Keys)
			{
				double v = k;
				valueList.ValueListItems.Add(v, v.ToString(format, CultureInfo.CurrentUICulture));
			}
			valueList.SortStyle = ValueListSortStyle.AscendingByValue;

			if (currValue != null)
			{
				for (int i = 0; i < valueList.ValueListItems.Count; i++)
				{
					if (currValue.Value.Equals(valueList.ValueListItems[i].DataValue))
					{
						valueList.SelectedIndex = i;
						break;
					}
				}
			}
		}

		private void InitMZValueList(ValueList valueList, QuantitationDataSet.TargetCompoundRow compoundRow, QuantitationDataSet.TargetQualifierRow qualifierRow, string format, double currValue)
		{
			valueList.ValueListItems.Clear();

			IEnumerable<double> mzList = GetMZList(m_state.Context, compoundRow, qualifierRow);
			foreach (double d in mzList)
			{
				double v = d;
				valueList.ValueListItems.Add(v, v.ToString(format, CultureInfo.CurrentUICulture));
			}
			valueList.SortStyle = ValueListSortStyle.AscendingByValue;

			if (0 < currValue)
			{
				for (int i = 0; i < valueList.ValueListItems.Count; i++)
				{
					if (currValue.Equals(valueList.ValueListItems[i].DataValue))
					{
						valueList.SelectedIndex = i;
						break;
					}
				}
			}
		}

		private static IEnumerable<double> GetMZList(AppCommandContext context, QuantitationDataSet.TargetCompoundRow compoundRow, QuantitationDataSet.TargetQualifierRow qualifierRow)
		{
			Dictionary<double, double> collect = new Dictionary<double, double>();

			double? selectedMZ = null;
			if (qualifierRow != null && !qualifierRow.IsSelectedMZNull())
			{
				selectedMZ = qualifierRow.SelectedMZ;
			}
			if (selectedMZ == null && compoundRow != null && !compoundRow.IsSelectedMZNull())
			{
				selectedMZ = compoundRow.SelectedMZ;
			}

			MethodSetupSession session = MethodSetupSession.GetInstance(context);
			ICompoundSetup iMethodSetup = session.CompoundSetup;
			if (iMethodSetup != null && iMethodSetup.FileInformation != null && iMethodSetup.FileInformation.MSScanFileInformation != null)
			{
				try
				{
					IRange[] ranges = iMethodSetup.FileInformation.MSScanFileInformation.MRMTransitions;
					if (ranges != null)
					{
						for (int i = 0; i < ranges.Length; i++)
						{
							IRange range = ranges[i];
							double s = RoundMz(range.Start, range);
							double e = RoundMz(range.End, range);
							if (selectedMZ != null)
							{
								if (selectedMZ.Value == s)
								{
									collect[e] = e;
								}
							}
							else
							{
								collect[e] = e;
							}
						}
					}
				}
				catch (System.NotImplementedException)
				{ }
			}
			return collect.Values;
		}

		private static double RoundMz(double v, IUnitsAndPrecision prec)
		{
			int precDigits = prec != null && prec.PrecisionDigits != 0 ? (int)prec.PrecisionDigits : 2;
			return Math.Round(v, precDigits);
		}

		#endregion

	}
}
