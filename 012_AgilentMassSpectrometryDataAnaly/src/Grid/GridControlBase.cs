/*
 * Extends UltraGrid with overridable hooks: IsEditable, CheckCellValue and CanShowColumn. The
 * edit-mode, cell-update and layout-initialization overrides consult these hooks, so a derived
 * grid changes its rules only by overriding a hook. SetDefaultBehavior sets the layout and
 * installs the filter from CreateDrawFilter. Printing shares one lazily created PrintDocument
 * between Print, PageSetup and DisplayPrintPreview. Each page rebuilds text lines from the rows
 * and continues from a line index that BeginPrint resets. The row and column operations default to
 * doing nothing or returning false, except LoadColumnSettings and SaveColumnSettings, which throw.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Grid
{
    /// <summary>
    /// The base of the suite's grids: the default behavior (selection, sorting by header clicks), which
    /// cells may be edited and which values they take, the draw filter, the columns the user may show,
    /// printing, and the column and row operations a pane offers (a grid that has them overrides them).
    /// </summary>
    public class GridControlBase : UltraGrid
    {
        /// <summary>
        /// Width given to each printed column, in the page Graphics' units. Text is drawn 4 units
        /// narrower, which leaves a gap before the next column.
        /// </summary>
        private const int PrintColumnWidth = 110;

        /// <summary>
        /// Created on first use through the PrintDocument property and disposed with the grid.
        /// </summary>
        private PrintDocument m_printDocument;
        /// <summary>
        /// Index of the next line to print. It persists across the PrintPage calls of one job, so
        /// each page continues where the last stopped.
        /// </summary>
        private int m_printLine;

        public GridControlBase()
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && m_printDocument != null)
            {
                m_printDocument.Dispose();
                m_printDocument = null;
            }
            base.Dispose(disposing);
        }

        /// <summary>The band of the header or cell last right-clicked (where a context menu's column commands apply).</summary>
        public string LastRawBandName { get; set; }

        /// <summary>The column of the header or cell last right-clicked, or null.</summary>
        public string LastRawColumnName { get; set; }

        /// <summary>Sets the default layout and the draw filter.</summary>
        public virtual void SetDefaultBehavior()
        {
            this.DisplayLayout.ViewStyle = ViewStyle.MultiBand;
            this.DisplayLayout.Override.CellClickAction = CellClickAction.CellSelect;
            this.DisplayLayout.Override.HeaderClickAction = HeaderClickAction.SortMulti;
            this.DisplayLayout.Override.SelectTypeRow = SelectType.Extended;
            this.DisplayLayout.Override.SelectTypeCell = SelectType.Extended;
            // The filter comes from the virtual CreateDrawFilter, so a derived grid's own filter
            // is installed here.
            this.DrawFilter = CreateDrawFilter();
        }

        protected virtual IUIElementDrawFilter CreateDrawFilter()
        {
            return new GridControlDrawFilterBase();
        }

        /// <summary>True when the user may edit the cell; by default when its column is not read-only.</summary>
        protected virtual bool IsEditable(UltraGridCell cell)
        {
            // A null cell counts as not editable, so entering edit mode with no active cell is
            // cancelled.
            return cell != null && !cell.Column.PropertyDescriptor.IsReadOnly;
        }

        /// <summary>True when the cell may take the value; by default an empty value or one of the column's type.</summary>
        protected virtual bool CheckCellValue(UltraGridCell cell, object newValue)
        {
            if (newValue == null || newValue is DBNull)
                return true;
            // Nullable types are unwrapped, so an int? column accepts a boxed 5. A string "5" is
            // rejected, because no conversion is tried.
            Type type = Nullable.GetUnderlyingType(cell.Column.DataType) ?? cell.Column.DataType;
            return type.IsInstanceOfType(newValue);
        }

        /// <summary>True when the user may show the column; by default when it is browsable.</summary>
        protected virtual bool CanShowColumn(UltraGridColumn column)
        {
            return column.PropertyDescriptor.IsBrowsable;
        }

        /// <summary>True when the user may show the band's column.</summary>
        public bool IsColumnShowable(UltraGridColumn column)
        {
            // A public entry point, so ColumnsDialog can ask the protected hook which columns to
            // offer.
            return CanShowColumn(column);
        }

        protected override void OnBeforeEnterEditMode(CancelEventArgs e)
        {
            base.OnBeforeEnterEditMode(e);
            // The base raises the event first. The edit is then cancelled for a non-editable cell,
            // whatever handlers decided.
            if (!IsEditable(this.ActiveCell))
                e.Cancel = true;
        }

        protected override void OnBeforeCellUpdate(BeforeCellUpdateEventArgs e)
        {
            base.OnBeforeCellUpdate(e);
            // The value is checked only if the base call or its handlers did not already cancel
            // the update.
            if (!e.Cancel && !CheckCellValue(e.Cell, e.NewValue))
                e.Cancel = true;
        }

        protected override void OnInitializeLayout(InitializeLayoutEventArgs e)
        {
            base.OnInitializeLayout(e);
            foreach (UltraGridBand band in e.Layout.Bands)
            {
                foreach (UltraGridColumn column in band.Columns)
                {
                    // Columns that fail the hook are hidden. Columns that pass keep the Hidden
                    // state they already had.
                    if (!CanShowColumn(column))
                        column.Hidden = true;
                }
            }
        }

        #region Rows and columns

        /// <summary>
        /// By default nothing can be deleted and Delete does nothing. A grid that supports deletion
        /// overrides both.
        /// </summary>
        public virtual bool CanDelete
        {
            get { return false; }
        }

        public virtual void Delete()
        {
        }

        public virtual void CollapseAll()
        {
            // BeginUpdate and EndUpdate hold back repainting while each top-level row collapses
            // its descendants.
            this.BeginUpdate();
            foreach (UltraGridRow row in this.Rows)
                row.CollapseAll();
            this.EndUpdate();
        }

        public virtual void ExpandAll()
        {
            this.BeginUpdate();
            foreach (UltraGridRow row in this.Rows)
                row.ExpandAll();
            this.EndUpdate();
        }

        public virtual void ShowColumnsDialog()
        {
        }

        public virtual void ShowColumn(string bandName, string columnName, string columnAfter)
        {
            if (bandName == null || !this.DisplayLayout.Bands.Exists(bandName))
                return;
            UltraGridBand band = this.DisplayLayout.Bands[bandName];
            if (!band.Columns.Exists(columnName))
                return;
            UltraGridColumn column = band.Columns[columnName];
            // Shifts later columns right to open a slot just after columnAfter. For example, with
            // A at 0, B at 1 and C at 2, showing D after A moves B to 2 and C to 3, then puts D at
            // 1. If columnAfter is null or not found, the column is only unhidden and keeps its
            // position.
            if (columnAfter != null && band.Columns.Exists(columnAfter))
            {
                int position = band.Columns[columnAfter].Header.VisiblePosition;
                foreach (UltraGridColumn other in band.Columns)
                {
                    if (other.Header.VisiblePosition > position)
                        other.Header.VisiblePosition++;
                }
                column.Header.VisiblePosition = position + 1;
            }
            column.Hidden = false;
        }

        public virtual void HideColumn(string bandName, string columnName)
        {
            // An unknown band or column is ignored without error, as in ShowColumn.
            if (bandName != null && this.DisplayLayout.Bands.Exists(bandName) && this.DisplayLayout.Bands[bandName].Columns.Exists(columnName))
                this.DisplayLayout.Bands[bandName].Columns[columnName].Hidden = true;
        }

        public virtual void ResetColumns()
        {
            foreach (UltraGridBand band in this.DisplayLayout.Bands)
            {
                foreach (UltraGridColumn column in band.Columns)
                    column.Hidden = !CanShowColumn(column);
            }
        }

        public virtual void ResetSort()
        {
            foreach (UltraGridBand band in this.DisplayLayout.Bands)
                band.ResetSortedColumns();
        }

        /// <summary>
        /// LoadColumnSettings and SaveColumnSettings throw NotSupportedException unless overridden,
        /// so callers check this first.
        /// </summary>
        public virtual bool SupportsSaveLoadColumnSettings()
        {
            return false;
        }

        public virtual void LoadColumnSettings(string file)
        {
            throw new NotSupportedException();
        }

        public virtual void SaveColumnSettings(string file)
        {
            throw new NotSupportedException();
        }

        #endregion

        #region Printing

        public bool CanPrint
        {
            get { return this.Rows.Count > 0; }
        }

        private PrintDocument PrintDocument
        {
            get
            {
                if (m_printDocument == null)
                {
                    m_printDocument = new PrintDocument();
                    // The line index is reset at the start of each job, so a print after a preview
                    // starts again from the first line.
                    m_printDocument.BeginPrint += (s, e) => m_printLine = 0;
                    m_printDocument.PrintPage += OnPrintPage;
                }
                return m_printDocument;
            }
        }

        /// <summary>Prints the rows shown (each band's rows under its column captions), asking for the printer first when showDialog.</summary>
        public void Print(bool showDialog)
        {
            if (showDialog)
            {
                using (PrintDialog dialog = new PrintDialog())
                {
                    // The dialog sets printer settings on the shared document, so the Print call
                    // below uses the printer chosen here.
                    dialog.Document = this.PrintDocument;
                    if (dialog.ShowDialog(this) != DialogResult.OK)
                        return;
                }
            }
            this.PrintDocument.Print();
        }

        public void PageSetup()
        {
            using (PageSetupDialog dialog = new PageSetupDialog())
            {
                dialog.Document = this.PrintDocument;
                // Page settings stay on the shared document and apply to later prints and
                // previews.
                dialog.ShowDialog(this);
            }
        }

        public void DisplayPrintPreview()
        {
            using (PrintPreviewDialog dialog = new PrintPreviewDialog())
            {
                dialog.Document = this.PrintDocument;
                dialog.ShowDialog(this);
            }
        }

        private void OnPrintPage(object sender, PrintPageEventArgs e)
        {
            // The lines are rebuilt from the current rows on every page, and m_printLine selects
            // where this page starts.
            System.Collections.Generic.List<string[]> lines = new System.Collections.Generic.List<string[]>();
            CollectLines(this.Rows, 0, lines);
            float lineHeight = this.Font.GetHeight(e.Graphics) + 2;
            float y = e.MarginBounds.Top;
            // Stops before a line would cross the bottom margin. For example, a margin height of
            // 1000 and a line height of 20 give 50 lines a page, so 120 lines print as pages of
            // 50, 50 and 20.
            while (m_printLine < lines.Count && y + lineHeight <= e.MarginBounds.Bottom)
            {
                string[] cells = lines[m_printLine++];
                float x = e.MarginBounds.Left;
                foreach (string text in cells)
                {
                    RectangleF rect = new RectangleF(x, y, PrintColumnWidth - 4, lineHeight);
                    e.Graphics.DrawString(text, this.Font, Brushes.Black, rect);
                    x += PrintColumnWidth;
                    // Cells past the right margin are dropped, not wrapped to another line.
                    if (x >= e.MarginBounds.Right)
                        break;
                }
                y += lineHeight;
            }
            // Another page is requested while lines remain, and the next PrintPage call resumes
            // from m_printLine.
            e.HasMorePages = m_printLine < lines.Count;
        }

        private static void CollectLines(RowsCollection rows, int depth, System.Collections.Generic.List<string[]> lines)
        {
            // Band whose captions were last added. It makes the caption line appear once per run
            // of rows from the same band.
            UltraGridBand header = null;
            foreach (UltraGridRow row in rows)
            {
                // Hidden rows, filtered-out rows and rows of hidden bands are skipped along with
                // their children.
                if (row.Hidden || row.IsFilteredOut || row.Band.Hidden)
                    continue;
                UltraGridGroupByRow group = row as UltraGridGroupByRow;
                if (group != null)
                {
                    // A group-by row prints as its label, indented two spaces per depth level. Its
                    // rows follow one level deeper.
                    lines.Add(new string[] { new string(' ', depth * 2) + group.ToString() });
                    CollectLines(group.Rows, depth + 1, lines);
                    continue;
                }
                System.Collections.Generic.List<UltraGridColumn> columns = row.Band.GetVisibleColumns();
                if (header != row.Band)
                {
                    lines.Add(columns.ConvertAll(c => c.Header.Caption).ToArray());
                    header = row.Band;
                }
                lines.Add(columns.ConvertAll(c => row.Cells[c].Text).ToArray());
                // Child rows are printed only under expanded rows.
                if (!row.Expanded)
                    continue;
                foreach (UltraGridChildBand child in row.ChildBands)
                {
                    if (child.Rows.Count > 0 && !child.Band.Hidden)
                    {
                        CollectLines(child.Rows, depth + 1, lines);
                        // Reset after printing children, so the parent band's captions are printed
                        // again before the next sibling row.
                        header = null;
                    }
                }
            }
        }

        #endregion
    }

    /// <summary>
    /// The base of the grids' draw filters: it filters no phase and draws nothing itself; a grid's
    /// filter overrides it to color cells.
    /// </summary>
    public class GridControlDrawFilterBase : IUIElementDrawFilter
    {
        public virtual DrawPhase GetPhasesToFilter(ref UIElementDrawParams drawParams)
        {
            // Returning DrawPhase.None means the grid asks this base filter to draw in no phase.
            return DrawPhase.None;
        }

        /// <summary>True when the filter drew the element itself, so the grid must not.</summary>
        public virtual bool DrawElement(DrawPhase drawPhase, ref UIElementDrawParams drawParams)
        {
            return false;
        }
    }
}
