/*
 * Draws a grid text cell with a square "..." push button at its right edge, and starts editing
 * when that button is clicked. Paint splits the cell into a text area and the button, choosing the
 * button's hot or pressed look from the live cursor and mouse state. The mouse handlers track the
 * last pointer position in m_lastPos and repaint only when the pointer enters, leaves or crosses
 * the button edge. Once editing begins, the MolFileEdit control from EditType is placed over the
 * text area, so the button stays visible.
 */
namespace Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.Controls.CompoundGrid
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Windows.Forms.VisualStyles;

    public class MolFileCell : DataGridViewTextBoxCell
    {
        private static readonly string CatVerbose = "[VERBOSE] MolFileCell";
        private static readonly string CatEnter =   "[ENTER] MolFileCell";
        private static readonly string CatLeave =   "[LEAVE] MolFileCell";

        /// <summary>
        /// Last pointer position, in cell coordinates. It is reset to null on enter and leave, so
        /// the next move always repaints.
        /// </summary>
        Point? m_lastPos = null;

        public MolFileCell()
            : base()
        {
        }

        public override Type EditType
        {
            get
            {
                return typeof(MolFileEdit);
            }
        }


        /// <summary>
        /// The button is square with side min(height, width) and aligned to the right. Example: a
        /// 100 by 20 cell at x=0 gives a 20 by 20 button at x=80. A cell 15 wide and 20 tall gives
        /// a 15 wide, 20 tall button that fills the whole width.
        /// </summary>
        static Rectangle CalcButtonRect(Rectangle cellBounds)
        {
            int size = cellBounds.Height;
            if (size > cellBounds.Width)
                size = cellBounds.Width;
            Rectangle b = new Rectangle(cellBounds.Right - size, cellBounds.Top, size, cellBounds.Height);
            return b;
        }

        Rectangle CalcButtonRect(int colIndex, int rowIndex)
        {
            Rectangle cellBounds = this.DataGridView.GetCellDisplayRectangle(colIndex, rowIndex, false);
            // Moves the rectangle to the origin because mouse event locations are relative to the
            // cell, not to the grid.
            cellBounds.Offset(-cellBounds.X, -cellBounds.Y);
            return CalcButtonRect(cellBounds);
        }

        protected override void Paint(System.Drawing.Graphics graphics, System.Drawing.Rectangle clipBounds, System.Drawing.Rectangle cellBounds, int rowIndex, DataGridViewElementStates cellState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            // Because & binds tighter than |, each of the five listed parts is kept only if the
            // caller requested it. ContentForeground is not listed, so the text can be drawn into
            // a narrower area below.
            DataGridViewPaintParts paints = DataGridViewPaintParts.Background
                                            & paintParts
                                            | DataGridViewPaintParts.Border
                                            & paintParts
                                            | DataGridViewPaintParts.ContentBackground
                                            & paintParts
                                            | DataGridViewPaintParts.SelectionBackground
                                            & paintParts
                                            | DataGridViewPaintParts.Focus
                                            & paintParts;
            if (paints != 0)
            {
                base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paints);
            }

            Rectangle buttonR = CalcButtonRect(cellBounds);

            paints = DataGridViewPaintParts.ContentForeground & paintParts;
            if (paints != 0)
            {
                int w = cellBounds.Width - buttonR.Width;
                // When the button takes the whole width, w is 0 and no text is drawn.
                if (0 < w)
                {
                    Rectangle txtR = new Rectangle(cellBounds.Left, cellBounds.Top, w, cellBounds.Height);
                    base.Paint(graphics, clipBounds, txtR, rowIndex, cellState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paints);
                }

                // The button state comes from the live cursor position, converted to grid client
                // coordinates to match cellBounds, not from event data.
                Point p = System.Windows.Forms.Cursor.Position;
                p = this.DataGridView.PointToClient(p);
                PushButtonState bState = PushButtonState.Normal;
                
                if (buttonR.Contains(p))
                {
                    if (MouseButtons.Left == Control.MouseButtons)
                    {
                        bState = PushButtonState.Pressed;
                    }
                    else
                    {
                        bState = PushButtonState.Hot;
                    }
                }
                ButtonRenderer.DrawButton(graphics, buttonR, "...", SystemFonts.DefaultFont, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter, false, bState);
            }
        }

        protected override void OnMouseEnter(int rowIndex)
        {
            base.OnMouseEnter(rowIndex);
            m_lastPos = null;
            // Repaints so the button picks up or drops its hot look.
            this.DataGridView.InvalidateCell(this.OwningColumn.Index, rowIndex);
        }

        protected override void OnMouseLeave(int rowIndex)
        {
            base.OnMouseLeave(rowIndex);
            m_lastPos = null;
            this.DataGridView.InvalidateCell(this.OwningColumn.Index, rowIndex);
        }

        protected override void OnMouseMove(DataGridViewCellMouseEventArgs e)
        {
            base.OnMouseMove(e);
            // Negative indexes belong to header cells, and those are ignored.
            if ((0 <= e.ColumnIndex) && (0 <= e.RowIndex))
            {
                bool invalid = false;
                // With no previous position the cell is always repainted. Otherwise it is
                // repainted only when the old and new positions fall on different sides of the
                // button edge, which avoids a repaint on every move.
                if (false == m_lastPos.HasValue)
                {
                    invalid = true;
                }
                else
                {
                    Rectangle buttonR = CalcButtonRect(e.ColumnIndex, e.RowIndex);
                    if (buttonR.Contains(m_lastPos.Value) != buttonR.Contains(e.Location))
                    {
                        invalid = true;
                    }
                }
                m_lastPos = e.Location;

                if (invalid)
                {
                    this.DataGridView.InvalidateCell(this.OwningColumn.Index, e.RowIndex);
                }
            }
        }

        protected override void OnMouseDown(DataGridViewCellMouseEventArgs e)
        {
            base.OnMouseDown(e);
            if ((0 <= e.ColumnIndex) && (0 <= e.RowIndex))
            {
                if (CalcButtonRect(e.ColumnIndex, e.RowIndex).Contains(e.Location))
                {
                    // Repaints so that Paint sees the left button held down and draws the pressed
                    // state.
                    this.DataGridView.InvalidateCell(e.ColumnIndex, e.RowIndex);
                }
            }
        }

        protected override void OnMouseClick(DataGridViewCellMouseEventArgs e)
        {
            // The base click runs with the cell marked read-only, and finally restores the
            // original flag even if the base handler throws. Editing is then started only by the
            // button branch below.
            bool ro = this.ReadOnly;
            try
            {
                this.ReadOnly = true;
                base.OnMouseClick(e);
            }
            finally
            {
                this.ReadOnly = ro;
            }

            if ((0 <= e.ColumnIndex) && (0 <= e.RowIndex))
            {
                if (CalcButtonRect(e.ColumnIndex, e.RowIndex).Contains(e.Location))
                {
                    // The clicked cell is made current first because BeginEdit acts on the current
                    // cell. Passing false asks for the content not to be fully selected.
                    this.DataGridView.CurrentCell = this.DataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex];
                    this.DataGridView.BeginEdit(false);
                }
            }
        }

        public override bool KeyEntersEditMode(KeyEventArgs e)
        {
            // Typed keys never start editing through this check, which leaves the button as the
            // way in.
            return false;
        }

        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            System.Diagnostics.Trace.WriteLineIf(ts.TraceEnterFinish, "InitializeEditingControl", CatEnter);
            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
            IDataGridViewEditingControl ctrl = this.DataGridView.EditingControl as IDataGridViewEditingControl;
            if (null != ctrl)
            {
                // The initial formatted value is pushed onto the editing control after the base
                // initialization has run.
                ctrl.EditingControlFormattedValue = initialFormattedValue;
            }
            System.Diagnostics.Trace.WriteLineIf(ts.TraceEnterFinish, "InitializeEditingControl", CatLeave);
        }

        public override void PositionEditingControl(bool setLocation, bool setSize, Rectangle cellBounds, Rectangle cellClip, DataGridViewCellStyle cellStyle, bool singleVerticalBorderAdded, bool singleHorizontalBorderAdded, bool isFirstDisplayedColumn, bool isFirstDisplayedRow)
        {
            System.Diagnostics.Trace.WriteLineIf(ts.TraceEnterFinish, "PositionEditingControl", CatEnter);
            Rectangle buttonR = CalcButtonRect(cellBounds);
            // The editor gets the cell width minus the button width, so the button stays visible
            // and clickable while editing.
            Rectangle editorBounds = new Rectangle(cellBounds.Left, cellBounds.Top, cellBounds.Width - buttonR.Width, cellBounds.Height); 
            base.PositionEditingControl(setLocation, setSize, editorBounds, cellClip, cellStyle, singleVerticalBorderAdded, singleHorizontalBorderAdded, isFirstDisplayedColumn, isFirstDisplayedRow);
            System.Diagnostics.Trace.WriteLineIf(ts.TraceEnterFinish, "PositionEditingControl", CatLeave);
        }

        protected override object GetClipboardContent(int rowIndex, bool firstCell, bool lastCell, bool inFirstRow, bool inLastRow, string format)
        {
            object o =  base.GetClipboardContent(rowIndex, firstCell, lastCell, inFirstRow, inLastRow, format);
            return o;
        }
    }
}
