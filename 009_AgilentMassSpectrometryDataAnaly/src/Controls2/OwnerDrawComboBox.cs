/*
 * Provides a list-only combo box with fixed-height owner drawing that hands the painting of each
 * row to the item itself when it derives from the abstract item class, and otherwise draws the
 * item's string form over the background.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Controls2
{
    /// <summary>
    /// An item of an <see cref="OwnerDrawComboBox"/> that draws itself.
    /// </summary>
    public abstract class OwnerDrawComboBoxItem
    {
        public abstract void Draw(Control parent, DrawItemEventArgs e);
    }

    /// <summary>
    /// A drop-down list whose items (<see cref="OwnerDrawComboBoxItem"/>) draw themselves.
    /// </summary>
    public class OwnerDrawComboBox : ComboBox
    {
        public OwnerDrawComboBox()
        {
            // Fixed owner draw makes the control raise DrawItem for each row at one height, and
            // DropDownList allows no typed text, so only listed items can be chosen.
            DrawMode = DrawMode.OwnerDrawFixed;
            DropDownStyle = ComboBoxStyle.DropDownList;
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            base.OnDrawItem(e);
            // The index is -1 when there is no item to draw, such as the edit portion with no
            // selection, and then only the background is painted.
            if (0 > e.Index || e.Index >= Items.Count)
            {
                e.DrawBackground();
                return;
            }
            OwnerDrawComboBoxItem item = Items[e.Index] as OwnerDrawComboBoxItem;
            if (null != item)
            {
                item.Draw(this, e);
                return;
            }
            // The fallback is for items that do not derive from the abstract item class, which are
            // drawn as text from their string form.
            e.DrawBackground();
            using (Brush brush = new SolidBrush(e.ForeColor))
            {
                e.Graphics.DrawString(Convert.ToString(Items[e.Index]), e.Font, brush, e.Bounds);
            }
        }
    }
}
