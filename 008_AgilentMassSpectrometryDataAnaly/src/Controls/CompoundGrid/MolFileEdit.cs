/*
 * Acts as the editing control for a DataGridView cell that holds mol file data. It does not edit
 * in place: it paints the current formatted value as highlighted single-line text. When editing
 * starts, it creates or reuses a MolFileEditDialog and initializes it with the application context
 * and the compound ID for the edited row. It then posts the modal dialog through BeginInvoke.
 * After the dialog closes, an OK result replaces the value and marks the cell dirty, and the edit
 * is ended with m_closing set.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

using Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.Commands;
using Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.DataAccess;
using ApplicationContext = Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.Commands.AppContext;

namespace Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.Controls.CompoundGrid {
    /// <summary>
    /// The interface is implemented explicitly, so the grid reaches those members only through
    /// IDataGridViewEditingControl.
    /// </summary>
    public sealed class MolFileEdit : Control, IDataGridViewEditingControl {

        // tracing 
        private const string CatEnter = "[ENTER] MolFileEdit";
        private const string CatLeave = "[LEAVE] MolFileEdit";
        private const string CatVerbose = "[VERBOSE] MolFileEdit";

        #region Variables

        // field variables
        private DataGridView m_grid;

        /// <summary>
        /// The grid sets this value, and it is replaced by the dialog's Value when the dialog
        /// returns OK; OnPaint draws it and the grid reads it back.
        /// </summary>
        private object m_formattedValue;
        /// <summary>
        /// The row being edited, which is mapped to a compound ID when the dialog is prepared.
        /// </summary>
        private int m_rowIndex;
        /// <summary>
        /// Only the grid sets this, through the interface property; this control marks changes by
        /// calling NotifyCurrentCellDirty instead.
        /// </summary>
        private bool m_changed;

        /// <summary>
        /// Created lazily, then reused across edits until it is disposed.
        /// </summary>
        private MolFileEditDialog m_dialog;
        /// <summary>
        /// True only while _ShowDialog is inside EndEdit, so that PrepareEditingControlForEdit does
        /// nothing during that time.
        /// </summary>
        private bool m_closing;

        #endregion // Variables 



        #region Constructor, Destructor, Dispose





        public MolFileEdit() {
            Trace.WriteLineIf( ts.TraceEnterFinish, "Constructor", CatEnter);

            Trace.WriteLineIf( ts.TraceEnterFinish, "Constructor", CatLeave);
            return;
        }



        #endregion // Constructor, Destructor, Dispose 



        #region Methods


        protected override void OnPaint(PaintEventArgs e) {
            base.OnPaint( e);

            // Nothing beyond the base painting is drawn when the value is null or its text is
            // empty.
            string text = (null != m_formattedValue) ? m_formattedValue.ToString() : null;
            if (string.IsNullOrEmpty(text)) {
                return;
            }

            ////
            // layout string attributes
            ////
            using (StringFormat sf = new StringFormat()) {

                #region TextRenderer

                // draw the text
                TextRenderer.DrawText(
                    (IDeviceContext) e.Graphics,	// IDeviceContext dc
                    text,     // string text
                    this.Font,     // Font font,
                    this.ClientRectangle,   // Rectangle bounds
                    SystemColors.HighlightText,     // Color foreColor
                    SystemColors.Highlight,     // Color backColor
                    TextFormatFlags.EndEllipsis | TextFormatFlags.SingleLine | TextFormatFlags.VerticalCenter);

                #endregion // TextRenderer
            }

            return;
        }



        #endregion // Methods 


        #region IDataGridViewEditingControl Members

        /// <summary>
        /// Of the copied values, OnPaint uses only Font for the text; it takes its text colors from
        /// SystemColors.
        /// </summary>
        void IDataGridViewEditingControl.ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle) {

            // sync the font style of cell and editor..
            this.Font = dataGridViewCellStyle.Font;
            this.BackColor = dataGridViewCellStyle.BackColor;
            this.ForeColor = dataGridViewCellStyle.ForeColor;
            this.Padding = dataGridViewCellStyle.Padding;

            return;
        }


        DataGridView IDataGridViewEditingControl.EditingControlDataGridView {
            get {
                return m_grid;
            }
            set {
                m_grid = value;
            }
        }

        object IDataGridViewEditingControl.EditingControlFormattedValue {
            get {
                return m_formattedValue;
            }
            set {
                m_formattedValue = value;
            }
        }

        int IDataGridViewEditingControl.EditingControlRowIndex {
            get {
                return m_rowIndex;
            }
            set {
                m_rowIndex = value;
            }
        }

        bool IDataGridViewEditingControl.EditingControlValueChanged {
            get {
                return m_changed;
            }
            set {
                m_changed = value;
            }
        }

        // Determines whether the specified key is a regular input key that the editing control should process or a special key that the System.Windows.Forms.DataGridView control should process.
        bool IDataGridViewEditingControl.EditingControlWantsInputKey(Keys keyData, bool dataGridViewWantsInputKey) {
            // Claims no keys, so typing never changes the value; the dialog is the only way to
            // edit it.
            return false;
        }

        Cursor IDataGridViewEditingControl.EditingPanelCursor {
            get {
                return Cursors.Default;
            }
        }

        object IDataGridViewEditingControl.GetEditingControlFormattedValue(DataGridViewDataErrorContexts context) {
            Trace.WriteLineIf( ts.TraceEnterFinish, "GetEditingControlFormattedValue", CatEnter);
            try {
                return m_formattedValue;
            } finally {
                Trace.WriteLineIf( ts.TraceEnterFinish, "GetEditingControlFormattedValue", CatLeave);
            }
        }

        void IDataGridViewEditingControl.PrepareEditingControlForEdit(bool selectAll) {
            Trace.WriteLineIf( ts.TraceEnterFinish, "PrepareEditingControlForEdit", CatEnter);
            try {
                // Returns early when the grid calls this during the EndEdit in _ShowDialog, so the
                // dialog is not reopened.
                if (m_closing) {
                    return;
                }

                ////
                // preserve the dialog data??
                ////
                if ((null == m_dialog) || (m_dialog.IsDisposed)) {
                    m_dialog = new MolFileEditDialog();
                }


                // This cast assumes the editing grid is a CompoundGridView; any other grid throws
                // InvalidCastException here.
                CompoundGridView grid = (CompoundGridView)m_grid;
                ApplicationContext appContext = grid.UIContext.AppContext;

                LibraryAccessBase access = appContext.LibraryAccess;

                // Translates the grid's row index into the compound's ID through the library
                // access layer.
                int compoundID = access.GetCompoundIdFromDisplayIndex(m_rowIndex);

                ////
                // initialize the dialog - this is the place to fetch the mol file data
                ////
                m_dialog.Initialize(appContext, compoundID, selectAll);

                EventHandler modalAction = _ShowDialog;

                // Posting through the message queue lets this method return, so the grid finishes
                // entering edit mode before the modal dialog blocks.
                this.BeginInvoke(modalAction, this, EventArgs.Empty);
            } finally {
                Trace.WriteLineIf( ts.TraceEnterFinish, "PrepareEditingControlForEdit", CatLeave);
            }
            return;
        }

        bool IDataGridViewEditingControl.RepositionEditingControlOnValueChange {
            get {
                // False means the grid does not move this control when its value changes.
                return false;
            }
        }

        #endregion


        private void _ShowDialog(object sender, EventArgs e) {
            Trace.WriteLineIf( ts.TraceEnterFinish, "_ShowDialog", CatEnter);

            System.Windows.Forms.IWin32Window owner = this;
            // Only an OK result copies the dialog's value and marks the cell dirty; any other
            // result keeps the old value, but the edit still ends below.
            if (DialogResult.OK == m_dialog.ShowDialog(owner)) {
                m_formattedValue = m_dialog.Value;
                m_grid.NotifyCurrentCellDirty(true);
            }

            try {
                // The flag is set before EndEdit and cleared in finally, so it cannot stay true if
                // EndEdit throws.
                m_closing = true;
                bool canceled = m_grid.EndEdit();
                // The result of EndEdit is only traced and does not change what happens next.
                Trace.WriteLineIf(ts.TraceVerbose, "Canceled - " + canceled, CatVerbose);
            } finally {
                m_closing = false;
            }

            Trace.WriteLineIf( ts.TraceEnterFinish, "_ShowDialog", CatLeave);
            return;
        }
    }

}
