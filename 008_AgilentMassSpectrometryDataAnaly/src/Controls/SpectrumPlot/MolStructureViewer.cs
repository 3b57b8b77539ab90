/*
 * Parses the counts line, atom block and bond block of MOL text, then draws the molecule scaled to
 * fit a rectangle. Draw parses the text again on every call and caches nothing. It draws nothing
 * if parsing fails, if there are no atoms, or if the rectangle is under 4 pixels in either
 * direction. The m_valid flag is set by Initialize and cleared by Dispose, and Draw does not read
 * it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;

namespace Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.Controls.SpectrumPlot
{
    /// <summary>
    /// Draws the structure of a MOL file (V2000 connection table) as a line drawing: bonds as lines (double
    /// and triple bonds as parallel lines), atoms other than carbon as their element symbols.
    /// </summary>
    internal sealed class MolStructureViewer : IDisposable
    {
        private bool m_valid;

        internal void Initialize()
        {
            m_valid = true;
        }

        internal bool IsValid
        {
            get { return m_valid; }
        }

        internal void Draw(Graphics g, string molFile, Color color, Rectangle rc)
        {
            List<PointF> atoms = new List<PointF>();
            List<string> symbols = new List<string>();
            List<int[]> bonds = new List<int[]>();
            if (!Parse(molFile, atoms, symbols, bonds) || 0 == atoms.Count || 4 > rc.Width || 4 > rc.Height)
            {
                return;
            }

            float minX = float.MaxValue, minY = float.MaxValue, maxX = float.MinValue, maxY = float.MinValue;
            foreach (PointF p in atoms)
            {
                minX = Math.Min(minX, p.X); maxX = Math.Max(maxX, p.X);
                minY = Math.Min(minY, p.Y); maxY = Math.Max(maxY, p.Y);
            }
            float margin = 8;
            // One scale for both axes keeps the aspect ratio. Example: a 200x100 rectangle with
            // atoms spanning 4 units in x and 2 in y gives min((200-16)/4, (100-16)/2) = min(46,
            // 42) = 42. Each span is floored at 1, so a single atom or a straight chain never
            // divides by zero.
            float scale = Math.Min((rc.Width - 2 * margin) / Math.Max(maxX - minX, 1f), (rc.Height - 2 * margin) / Math.Max(maxY - minY, 1f));
            PointF[] points = new PointF[atoms.Count];
            for (int i = 0; i < atoms.Count; i++)
            {
                // MOL y runs upwards, screen y downwards.
                points[i] = new PointF(rc.Left + margin + (atoms[i].X - minX) * scale, rc.Bottom - margin - (atoms[i].Y - minY) * scale);
            }

            using (Pen pen = new Pen(color, 1.5f))
            using (Brush brush = new SolidBrush(color))
            using (Font font = new Font(FontFamily.GenericSansSerif, 8f))
            {
                foreach (int[] bond in bonds)
                {
                    // A bond that names an atom past the end of the atom list is skipped.
                    if (bond[0] >= points.Length || bond[1] >= points.Length) continue;
                    PointF a = points[bond[0]], b = points[bond[1]];
                    float dx = b.X - a.X, dy = b.Y - a.Y;
                    float len = (float)Math.Sqrt(dx * dx + dy * dy);
                    // Atoms drawn at the same point have no direction to offset along, so their
                    // bond is skipped to avoid dividing by zero.
                    if (0 == len) continue;
                    // This is the unit perpendicular to the bond, scaled to 2.5 pixels, which sets
                    // the gap between parallel lines.
                    float ox = -dy / len * 2.5f, oy = dx / len * 2.5f;
                    // The bond type is clamped to 1..3: values above 3 draw three lines, and
                    // values below 1 draw one.
                    int order = Math.Max(1, Math.Min(3, bond[2]));
                    for (int k = 0; k < order; k++)
                    {
                        // The offsets are centred on the bond axis: order 2 gives -0.5 and 0.5
                        // (±1.25 px), and order 3 gives -1, 0 and 1.
                        float f = k - (order - 1) / 2f;
                        g.DrawLine(pen, a.X + ox * f, a.Y + oy * f, b.X + ox * f, b.Y + oy * f);
                    }
                }
                for (int i = 0; i < points.Length; i++)
                {
                    // Carbon atoms are left as bare line junctions; the match is exact, so only
                    // the symbol "C" is skipped.
                    if ("C" == symbols[i]) continue;
                    SizeF size = g.MeasureString(symbols[i], font);
                    // The symbol is centred on the atom's position, drawn over the bond lines.
                    g.DrawString(symbols[i], font, brush, points[i].X - size.Width / 2, points[i].Y - size.Height / 2);
                }
            }
        }

        private static bool Parse(string molFile, List<PointF> atoms, List<string> symbols, List<int[]> bonds)
        {
            // After the three header lines, index 3 is the counts line; the atom block starts at
            // index 4 and the bond block follows it.
            string[] lines = molFile.Replace("\r\n", "\n").Split('\n');
            if (4 > lines.Length || 6 > lines[3].Length)
            {
                return false;
            }
            int atomCount, bondCount;
            // The first two 3-character fields hold the atom and bond counts, so "  5  4..." gives
            // 5 atoms and 4 bonds.
            if (!int.TryParse(lines[3].Substring(0, 3), NumberStyles.Integer, CultureInfo.InvariantCulture, out atomCount) ||
                !int.TryParse(lines[3].Substring(3, 3), NumberStyles.Integer, CultureInfo.InvariantCulture, out bondCount))
            {
                return false;
            }
            // Every atom and bond line must exist before any is read.
            if (lines.Length < 4 + atomCount + bondCount)
            {
                return false;
            }
            for (int i = 0; i < atomCount; i++)
            {
                // Atom lines are split on spaces rather than fixed columns: x, y, z, then the
                // element symbol in the fourth field.
                string[] f = lines[4 + i].Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                float x, y;
                if (4 > f.Length || !float.TryParse(f[0], NumberStyles.Float, CultureInfo.InvariantCulture, out x) ||
                    !float.TryParse(f[1], NumberStyles.Float, CultureInfo.InvariantCulture, out y))
                {
                    return false;
                }
                atoms.Add(new PointF(x, y));
                symbols.Add(f[3]);
            }
            for (int i = 0; i < bondCount; i++)
            {
                string line = lines[4 + atomCount + i];
                int a, b, order;
                // Bond lines use fixed 3-character columns: first atom, second atom, bond type.
                if (9 > line.Length ||
                    !int.TryParse(line.Substring(0, 3), NumberStyles.Integer, CultureInfo.InvariantCulture, out a) ||
                    !int.TryParse(line.Substring(3, 3), NumberStyles.Integer, CultureInfo.InvariantCulture, out b) ||
                    !int.TryParse(line.Substring(6, 3), NumberStyles.Integer, CultureInfo.InvariantCulture, out order))
                {
                    return false;
                }
                // MOL atom numbers start at 1, so they are shifted to 0-based list indexes.
                bonds.Add(new int[] { a - 1, b - 1, order });
            }
            return true;
        }

        public void Dispose()
        {
            m_valid = false;
        }
    }
}
