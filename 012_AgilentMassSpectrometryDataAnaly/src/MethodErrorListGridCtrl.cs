/*
 * Shows method validation messages in a grid, one row per message, and lets a double-click on a
 * row ask the method editor to highlight the cell that the message refers to. The grid stays bound
 * to one list object, and SetMessages refills that list in place and rebinds it. The layout shows
 * an icon for each message type plus the message text, and hides the table, column and row fields
 * that the double-click handler reads. SetPresentationState must be called before any row is
 * double-clicked, because the handler dereferences the stored state.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Grid;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    public class MethodErrorListGridCtrl : GridControlBase
    {
        /// <summary>
        /// These names must match the property names of MethodValidationMessage, because
        /// band0.Columns looks up the bound columns by these strings.
        /// </summary>
        private const string ColMessageType = "MessageType";
        private const string ColMessage = "Message";
        private const string ColColumnName = "ColumnName";
        private const string ColTableName = "TableName";
        private const string ColRowId = "RowId";

        /// <summary>
        /// Stays null until SetPresentationState is called.
        /// </summary>
        private PresentationState m_state;
        /// <summary>
        /// The same list instance is kept as the DataSource for the whole life of the control and
        /// is never replaced.
        /// </summary>
        private List<MethodValidationMessage> m_messages;

        private System.ComponentModel.IContainer components;

        public MethodErrorListGridCtrl()
        {
            InitializeComponent();

            m_messages = new List<MethodValidationMessage>();
            DataSource = m_messages;
        }
        public void SetPresentationState(PresentationState state)
        {
            m_state = state;
        }
        public void SetMessages(IEnumerable<MethodValidationMessage> messages)
        {
            // If messages is null, AddRange throws after the list has already been cleared, so the
            // grid source is left empty.
            m_messages.Clear();
            m_messages.AddRange(messages);

            // A plain List raises no change events, so the grid only shows the new contents after
            // this rebind.
            DataBind();
        }
        protected override void OnInitializeLayout(InitializeLayoutEventArgs e)
        {
            base.OnInitializeLayout(e);

            e.Layout.AutoFitStyle = AutoFitStyle.ExtendLastColumn;
            // The check keeps the value list from being added twice when the layout is initialized
            // again.
            if (!e.Layout.ValueLists.Exists(ColMessageType))
            {
                ValueList list = e.Layout.ValueLists.Add(ColMessageType);
                foreach (ValidationMessageType eMessageType in Enum.GetValues(typeof(ValidationMessageType)))
                {
                    // Each message type shows a single space as its text, so the cell displays
                    // only the icon set below.
                    list.ValueListItems.Add(eMessageType, " ");
                }
                {
                    Bitmap image = Agilent.MassSpectrometry.DataAnalysis.Quantitative.Properties.Resources.ERROR;
                    image.MakeTransparent(Color.Magenta);
                    // FindByDataValue finds the Error, Warning and Information items because the
                    // loop above added one item for every value of the enum.
                    list.FindByDataValue( ValidationMessageType.Error ).Appearance.Image = image;

                    image = Agilent.MassSpectrometry.DataAnalysis.Quantitative.Properties.Resources.WARNING;
                    image.MakeTransparent(Color.Magenta);
                    list.FindByDataValue(ValidationMessageType.Warning).Appearance.Image = image;

                    image = Agilent.MassSpectrometry.DataAnalysis.Quantitative.Properties.Resources.INFORMATION;
                    image.MakeTransparent(Color.Magenta);
                    list.FindByDataValue(ValidationMessageType.Information).Appearance.Image = image;
                }
            }

            // With no bands there are no columns to set up, so the method returns after creating
            // the value list.
            UltraGridBand band0 = 0 < e.Layout.Bands.Count ? e.Layout.Bands[0] : null;
            if (null == band0)
                return;

            {
                UltraGridColumn column = band0.Columns[ColMessageType];
                column.ValueList = e.Layout.ValueLists[ColMessageType];
                column.Header.Caption = Agilent.MassSpectrometry.DataAnalysis.Quantitative.Properties.Resources.ErrorListColumn_MessageType;
                column.Header.VisiblePosition = 0;

                column = band0.Columns[ColMessage];
                column.Header.Caption = Agilent.MassSpectrometry.DataAnalysis.Quantitative.Properties.Resources.ErrorListColumn_Message;
                column.Header.VisiblePosition = 1;

                column = band0.Columns[ColTableName];
                // The table, column and row ID stay on each bound message for OnDoubleClickRow to
                // use, even though they are hidden here.
                column.Hidden = true;

                column = band0.Columns[ColColumnName];
                column.Hidden = true;

                column = band0.Columns[ColRowId];
                column.Hidden = true;
            }
        }
        protected override void OnDoubleClickRow(DoubleClickRowEventArgs e)
        {
            base.OnDoubleClickRow(e);

            // Rows whose list object is not a MethodValidationMessage fail the cast and are
            // ignored.
            MethodValidationMessage message = e.Row.ListObject as MethodValidationMessage;
            if (null == message)
                return;
            // When no method is being edited, a double-click does nothing beyond the base
            // handling.
            if (m_state.EditingMethod)
            {
                // The using block disposes the ShowWaitCursor object even if the highlight request
                // throws.
                using (new ShowWaitCursor())
                {
                    m_state.EditMethodState.RequestHighlightMethodInfo( message.RowId, message.TableName, message.ColumnName );
                }
            }
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing )
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // MethodErrorListGridCtrl
            // 
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
