/*
 * Lets the user set up to three column, operator and value rows against the library's compound and
 * spectrum tables, and runs the search on a background worker. Every change in a row calls
 * UpdateControls, which enables only what the current selections allow. Search turns the rows into
 * SearchConditions, stopping at the first invalid row, and passes them to the application
 * context's Search on the worker thread along with an event that Stop sets. Progress flows back
 * through the worker to the progress bar, and completion restores the controls and shows any
 * error.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;

using Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.DataAccess;
using Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.Utils;

namespace Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.Controls.Dialogs
{
   public partial class SearchDialog : Form
   {
      #region Nested Classes
      /// <summary>
      /// Combo item for one data column. The combo displays ToString, so the caption is what the
      /// user sees, while Name and IsSpectrum pick the table and column. An item with a null Name
      /// means the row has no condition.
      /// </summary>
      private class COLUMN
      {
         #region Private Variables
         private string m_name;
         private string m_caption;
         private bool m_isSpectrum;
         #endregion
         #region Constructors
         internal COLUMN(string name, string caption, bool isSpectrum)
         {
            m_name = name;
            m_caption = caption;
            m_isSpectrum = isSpectrum;
         }
         #endregion
         #region Internal Properties
         internal string Name
         {
            get
            {
               return m_name;
            }
         }

         internal bool IsSpectrum
         {
            get
            {
               return m_isSpectrum;
            }
         }
         #endregion
         #region Overrides
         public override string ToString()
         {
            return m_caption;
         }
         #endregion
      }

      /// <summary>
      /// Combo item for one operator type; the combo displays the enum member's name.
      /// </summary>
      private class OPERATOR
      {
         #region Private Variables
         private SearchOperatorType m_type;
         #endregion
         #region Constructors
         internal OPERATOR(SearchOperatorType type)
         {
            m_type = type;
         }
         #endregion
         #region Internal Properties
         internal SearchOperatorType OperatorType
         {
            get
            {
               return m_type;
            }
         }
         #endregion
         #region Overrides
         public override string ToString()
         {
            return m_type.ToString();
         }
         #endregion
      }
#endregion
      #region Private Variables
      private const string CatError = "[ERROR] SearchDialog";
      private UIContext m_uiContext = null;
      /// <summary>
      /// Stop signal. Stop sets it, and the worker resets it before each search so a stop from an
      /// earlier run does not end the next one. Dispose closes it.
      /// </summary>
      private ManualResetEvent m_abort = null;
      #endregion
      #region Constructors
      public SearchDialog(UIContext context)
      {
         InitializeComponent();

         m_uiContext = context;
         m_abort = new ManualResetEvent(false);

         m_buttonStop.Enabled = false;

         InitComboBoxes();
         UpdateControls();
      }
      #endregion
      #region Private Methods
      /// <summary>
      /// Adds the same item objects to all three rows: None first, then every compound column, then
      /// every spectrum column with its caption wrapped by the spectrum label. Column combos start
      /// on None. Operator combos get one item per enum value but no selection, so a row stays
      /// incomplete until the user picks an operator.
      /// </summary>
      private void InitComboBoxes()
      {
         // None
         COLUMN none = new COLUMN(null, Properties.Resources.Label_None, false);
         m_comboBoxColumn1.Items.Add(none);
         m_comboBoxColumn2.Items.Add(none);
         m_comboBoxColumn3.Items.Add(none);

         LibraryDataSet dataSet = Utilities.ReferenceDataSet;
         string caption;
         foreach (DataColumn column in dataSet.Compound.Columns)
         {
            caption = Utilities.GetColumnHeaderText(column.ColumnName);
            COLUMN item = new COLUMN(column.ColumnName, caption, false);

            m_comboBoxColumn1.Items.Add(item);
            m_comboBoxColumn2.Items.Add(item);
            m_comboBoxColumn3.Items.Add(item);
         }
         foreach (DataColumn column in dataSet.Spectrum.Columns)
         {
            caption = Utilities.GetColumnHeaderText(column.ColumnName);
            caption = string.Format(CultureInfo.CurrentUICulture, Properties.Resources.Label_Spectrum, caption);
            COLUMN item = new COLUMN(column.ColumnName, caption, true);

            m_comboBoxColumn1.Items.Add(item);
            m_comboBoxColumn2.Items.Add(item);
            m_comboBoxColumn3.Items.Add(item);
         }
         
         m_comboBoxColumn1.SelectedIndex = 0;
         m_comboBoxColumn2.SelectedIndex = 0;
         m_comboBoxColumn3.SelectedIndex = 0;

         // Operator
         foreach (SearchOperatorType type in Enum.GetValues(typeof(SearchOperatorType)))
         {
            OPERATOR op = new OPERATOR(type);

            m_comboBoxOperator1.Items.Add(op);
            m_comboBoxOperator2.Items.Add(op);
            m_comboBoxOperator3.Items.Add(op);
         }
      }

      /// <summary>
      /// Sets enabled states from the worker and the rows. While the worker is busy every input is
      /// locked and only Stop and Close stay usable. Otherwise Search is enabled if any single row
      /// is complete. For example, row 1 on None, row 2 set to a column with IsNull and row 3 on
      /// None is enough, through row 2 alone.
      /// </summary>
      private void UpdateControls()
      {
         if (m_backgroundWorker.IsBusy)
         {
            // Disable all controls.
            m_comboBoxColumn1.Enabled = false;
            m_comboBoxOperator1.Enabled = false;
            m_textBoxValue1.Enabled = false;

            m_comboBoxColumn2.Enabled = false;
            m_comboBoxOperator2.Enabled = false;
            m_textBoxValue2.Enabled = false;

            m_comboBoxColumn3.Enabled = false;
            m_comboBoxOperator3.Enabled = false;
            m_textBoxValue3.Enabled = false;

            m_buttonClearSearch.Enabled = false;
            m_buttonSearch.Enabled = false;

            m_buttonStop.Enabled = true;

            m_buttonClose.Enabled = true;
            
            return;
         }

         bool itemSelected = false;

         m_comboBoxColumn1.Enabled = true;
         m_comboBoxColumn2.Enabled = true;
         m_comboBoxColumn3.Enabled = true;

         if (UpdateConditionControls(m_comboBoxColumn1, m_comboBoxOperator1, m_textBoxValue1))
         {
             itemSelected = true;
         }
         if (UpdateConditionControls(m_comboBoxColumn2, m_comboBoxOperator2, m_textBoxValue2))
         {
             itemSelected = true;
         }
         if (UpdateConditionControls(m_comboBoxColumn3, m_comboBoxOperator3, m_textBoxValue3))
         {
             itemSelected = true;
         }

         m_buttonClearSearch.Enabled = true;
         m_buttonSearch.Enabled = itemSelected;

         m_buttonStop.Enabled = false;

         m_buttonClose.Enabled = true;
      }

      /// <summary>
      /// Reports whether a row forms a complete condition and enables its controls to match. A None
      /// column disables both the operator and the value box. A column with no operator enables
      /// only the operator. An operator that needs a value enables the text box and is complete
      /// only when text is present. IsNull and NotNull are complete at once.
      /// </summary>
      private static bool UpdateConditionControls(ComboBox cbcolumn, ComboBox cboperator, TextBox tbvalue)
      {
         COLUMN column = (COLUMN)cbcolumn.SelectedItem;
         if ((null == column) || (String.IsNullOrEmpty(column.Name))) {
             cboperator.Enabled = false;
             tbvalue.Enabled = false;
             return false;
         }

         cboperator.Enabled = true;

         OPERATOR op = (OPERATOR)cboperator.SelectedItem;
         if (null == op)
         {
             tbvalue.Enabled = false;
             return false;
         }

         if (SearchOperator.RequiresValue(op.OperatorType))
         {
             tbvalue.Enabled = true;
             return (!String.IsNullOrEmpty(tbvalue.Text));
         }
         else
         {
            tbvalue.Enabled = false;
            return true;
         }
      }

      /// <summary>
      /// Returns true both when a condition was added and when the row is None and skipped. Returns
      /// false after focusing the offending control and showing a message, which tells the caller
      /// to stop.
      /// </summary>
      private bool CreateSearchCondition(SearchConditions conditions,
                                         ComboBox cbcolumn, ComboBox cboperator, TextBox tbvalue)
      {
         // Verify column.
         COLUMN column = (COLUMN)cbcolumn.SelectedItem;
         if ((null == column) || (String.IsNullOrEmpty(column.Name)))
         {
            // Column is not specified. skip this condition.
            return true;
         }

         // Verify operator.
         OPERATOR op = (OPERATOR)cboperator.SelectedItem;
         if (null == op)
         {
            cboperator.Focus();
            Utilities.ShowMessage(this, Properties.Resources.Err_PleaseSelectOperator, null,
                                  MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            return false;
         }

         // Operator verified.
         // Verify Value
         LibraryDataSet dataSet = Utilities.ReferenceDataSet;
         // The column is taken from the table its item came from, so that column's DataType
         // decides how the text becomes the comparison value.
         DataColumn dataColumn = (column.IsSpectrum) ? dataSet.Spectrum.Columns[column.Name] :
                                                       dataSet.Compound.Columns[column.Name];
         // Stays null for IsNull and NotNull, which ignore the value.
         object value = null;
         if (SearchOperator.RequiresValue(op.OperatorType))
         {
            if (String.IsNullOrEmpty(tbvalue.Text))
            {
               tbvalue.Focus();
               Utilities.ShowMessage(this, Properties.Resources.Err_PleaseEnterValue, null,
                                     MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
               return false;
            }

            try
            {
               if (typeof(string) == dataColumn.DataType)
               {
                  value = tbvalue.Text;
               }
               else
               {
                  TypeConverter converter = TypeDescriptor.GetConverter(dataColumn.DataType);
                  // The text is parsed with the current UI culture, so "1,5" becomes 1.5 where the
                  // comma is the decimal separator. Bad text or an out-of-range number is shown to
                  // the user (the converter wraps the parse error in another exception); any other
                  // exception is logged and rethrown.
                  value = converter.ConvertFromString(null, CultureInfo.CurrentUICulture, tbvalue.Text);
               }
            }
            catch (Exception fe) when (fe is FormatException || fe.InnerException is FormatException)
            {
               tbvalue.Focus();
               tbvalue.SelectAll();
               Utilities.ShowExceptionMessage(this, fe);
               return false;
            }
            catch (Exception oe) when (oe is OverflowException || oe.InnerException is OverflowException)
            {
               tbvalue.Focus();
               tbvalue.SelectAll();
               Utilities.ShowExceptionMessage(this, oe);
               return false;
            }
            catch (Exception ex)
            {
               // Any other conversion error is traced and rethrown out of the click handler.
               Trace.WriteLineIf(ts.TraceError, ex, CatError);
               throw;
            }
         }// End of SearchOperator.RequiresValue(op.OperatorType)

         SearchCondition condition = new SearchCondition(column.Name, column.IsSpectrum,
                                                         op.OperatorType, value);
         conditions.Add(condition);

         return true;
      }

      #endregion
      #region Public Methods
      #endregion
      #region EventHandler
      private void ComboBox_SelectedIndexChanged(object sender, EventArgs e)
      {
         UpdateControls();
      }

      private void TextBox_TextChanged(object sender, EventArgs e)
      {
         UpdateControls();
      }

      private void ButtonClearSearch_Click(object sender, EventArgs e)
      {
         using (WaitCursor cursor = new WaitCursor())
         {
            m_uiContext.AppContext.ClearSearch();
         }
      }

      /// <summary>
      /// The short-circuiting ors stop at the first row that fails validation, so later rows go
      /// unchecked and no search starts. Example: a valid row 1, then a row 2 with a column but no
      /// operator, gives true then false, and the method returns with row 2's operator combo
      /// focused.
      /// </summary>
      private void ButtonSearch_Click(object sender, EventArgs e)
      {
         SearchConditions conditions = new SearchConditions();

         if (!CreateSearchCondition(conditions, m_comboBoxColumn1, m_comboBoxOperator1, m_textBoxValue1) ||
             !CreateSearchCondition(conditions, m_comboBoxColumn2, m_comboBoxOperator2, m_textBoxValue2) ||
             !CreateSearchCondition(conditions, m_comboBoxColumn3, m_comboBoxOperator3, m_textBoxValue3))
         {
            return;
         }

         // Reached when all three rows are None.
         if (0 == conditions.Count)
         {
            Utilities.ShowMessage(this, Properties.Resources.Err_PleaseEnterOneCondition, null,
                                  MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            return;
         }

         // Inputs are locked by hand because the worker is not busy until RunWorkerAsync runs.
         // Close is disabled too for the length of the run.
         m_comboBoxColumn1.Enabled = false;
         m_comboBoxColumn2.Enabled = false;
         m_comboBoxColumn3.Enabled = false;
         m_comboBoxOperator1.Enabled = false;
         m_comboBoxOperator2.Enabled = false;
         m_comboBoxOperator3.Enabled = false;
         m_textBoxValue1.Enabled = false;
         m_textBoxValue2.Enabled = false;
         m_textBoxValue3.Enabled = false;
         m_buttonClearSearch.Enabled = false;
         m_buttonClose.Enabled = false;
         m_buttonSearch.Enabled = false;
         m_buttonStop.Enabled = true;

         // Start searching with a background thread.
         m_backgroundWorker.RunWorkerAsync(conditions);
      }

      /// <summary>
      /// Only signals the event; the controls come back when the worker completes.
      /// </summary>
      private void ButtonStop_Click(object sender, EventArgs e)
      {
         m_abort.Set();
      }

      /// <summary>
      /// Progress callback passed to Search, which runs on the worker thread. ReportProgress
      /// carries the rounded percent to ProgressChanged on the UI thread; for example, 42.6 becomes
      /// 43.
      /// </summary>
      private void ReportSearch(double percent, bool changed)
      {
         m_backgroundWorker.ReportProgress((int)Math.Round(percent));
      }

      /// <summary>
      /// The argument is the SearchConditions given to RunWorkerAsync. An exception from Search
      /// ends up in the completed event's Error.
      /// </summary>
      private void BackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
      {
         SearchConditions conditions = (SearchConditions)e.Argument;
         m_abort.Reset();
         m_uiContext.AppContext.Search(conditions, ReportSearch, m_abort);
      }

      private void BackgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
      {
         // The value must lie within the bar's Minimum and Maximum or the setter throws. Update
         // repaints at once.
         m_progressBar.Value = e.ProgressPercentage;
         this.Update();
      }

      /// <summary>
      /// Runs on the UI thread whether the search finished, was stopped or failed. The worker no
      /// longer reports busy here, so UpdateControls takes the idle branch before any error is
      /// shown.
      /// </summary>
      private void BackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
      {
         m_labelProgressMessage.Text = null;
         m_progressBar.Value = 0;
         UpdateControls();
         if (null != e.Error)
         {
            Trace.WriteLineIf(ts.TraceError, e.Error, CatError);
            Utilities.ShowExceptionMessage(this, e.Error);
         }
      }
      #endregion
      #region Overrides
      /// <summary>
      /// The event field is nulled after closing, so a second dispose skips it.
      /// </summary>
      protected override void Dispose(bool disposing)
      {
         if ((disposing) && (null != components))
         {
            components.Dispose();
         }

         if ((disposing) &&
            (null != m_abort))
         {
            m_abort.Close();
            m_abort = null;
         }

         base.Dispose(disposing);
      }
      #endregion
   }
}
