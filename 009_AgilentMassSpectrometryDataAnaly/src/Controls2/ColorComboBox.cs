using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Controls2
{
    /// <summary>
    /// A colour choice: a swatch and a caption (the colour's name unless given).
    /// </summary>
    public class ColorComboBoxItem : OwnerDrawComboBoxItem
    {
        private Color m_color;
        private string m_text;

        public ColorComboBoxItem(Color color)
            : this(color, color.IsEmpty ? string.Empty : color.Name)
        {
        }

        public ColorComboBoxItem(Color color, string text)
        {
            m_color = color;
            m_text = text;
        }

        public Color Color
        {
            get { return m_color; }
        }

        /// <summary>The named web colours, in their order of the KnownColor list.</summary>
        public static ColorComboBoxItem[] GetStandardColorItems()
        {
            List<ColorComboBoxItem> items = new List<ColorComboBoxItem>();
            foreach (KnownColor known in Enum.GetValues(typeof(KnownColor)))
            {
                Color color = Color.FromKnownColor(known);
                if (color.IsSystemColor || 255 != color.A) continue;
                items.Add(new ColorComboBoxItem(color));
            }
            return items.ToArray();
        }

        /// <summary>A swatch (none for an empty colour), then the caption.</summary>
        public override void Draw(Control parent, DrawItemEventArgs e)
        {
            e.DrawBackground();
            Rectangle swatch = new Rectangle(e.Bounds.Left + 1, e.Bounds.Top + 1, e.Bounds.Height + 5, e.Bounds.Height - 3);
            if (!m_color.IsEmpty)
            {
                using (Brush brush = new SolidBrush(m_color))
                {
                    e.Graphics.FillRectangle(brush, swatch);
                }
                using (Pen pen = new Pen(e.ForeColor))
                {
                    e.Graphics.DrawRectangle(pen, swatch);
                }
            }
            if (!string.IsNullOrEmpty(m_text))
            {
                Rectangle rect = e.Bounds;
                rect.X += rect.Height + 6;
                rect.Width -= rect.Height + 6;
                using (Brush brush = new SolidBrush(e.ForeColor))
                using (StringFormat format = new StringFormat())
                {
                    format.LineAlignment = StringAlignment.Center;
                    e.Graphics.DrawString(m_text, e.Font, brush, rect, format);
                }
            }
        }

        public override string ToString()
        {
            return m_text;
        }
    }

    /// <summary>
    /// A drop-down list of colours.
    /// </summary>
    public class ColorComboBox : OwnerDrawComboBox
    {
        /// <summary>Fills the list with the items.</summary>
        public void Initialize(ColorComboBoxItem[] items)
        {
            Items.Clear();
            Items.AddRange(items);
        }

        /// <summary>The colour chosen, or null with none.</summary>
        public Color? SelectedColor
        {
            get
            {
                ColorComboBoxItem item = SelectedItem as ColorComboBoxItem;
                return (null != item) ? item.Color : (Color?)null;
            }
        }

        /// <summary>
        /// Selects the item of the colour (compared by ARGB value, an empty colour only with an empty item); a
        /// colour that is not in the list is added as an item of its own.
        /// </summary>
        public void SetSelectedColor(Color color)
        {
            for (int i = 0; i < Items.Count; i++)
            {
                ColorComboBoxItem item = Items[i] as ColorComboBoxItem;
                if (null == item) continue;
                if (item.Color.IsEmpty ? color.IsEmpty : (!color.IsEmpty && item.Color.ToArgb() == color.ToArgb()))
                {
                    SelectedIndex = i;
                    return;
                }
            }
            SelectedIndex = Items.Add(new ColorComboBoxItem(color));
        }
    }
}
