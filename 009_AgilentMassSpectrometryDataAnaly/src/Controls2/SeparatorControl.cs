/*
 * Paints a heading with the control's text at the left, centred vertically. A two-pixel etched
 * rule, dark over light, runs from just after the text to the right edge.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Controls2
{
    /// <summary>
    /// A heading line: its text followed by an etched line to the right edge.
    /// </summary>
    public class SeparatorControl : Control
    {
        public SeparatorControl()
        {
            // ResizeRedraw repaints after each resize so that the rule follows the new width and
            // centre, and double buffering avoids flicker.
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor | ControlStyles.OptimizedDoubleBuffer, true);
            TabStop = false;
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            // A change of text moves the point where the rule starts, so the whole control is
            // repainted.
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            int x = 0;
            if (!string.IsNullOrEmpty(Text))
            {
                TextRenderer.DrawText(e.Graphics, Text, Font, new Point(0, (Height - Font.Height) / 2), ForeColor);
                x = TextRenderer.MeasureText(Text, Font).Width + 2;
            }
            int y = Height / 2;
            // Text as wide as the control or wider leaves no room for a rule. For example, text
            // 120 pixels wide gives x = 122, so a 100-pixel control shows only the text.
            if (x < Width)
            {
                e.Graphics.DrawLine(SystemPens.ControlDark, x, y, Width, y);
                e.Graphics.DrawLine(SystemPens.ControlLightLight, x, y + 1, Width, y + 1);
            }
        }
    }
}
