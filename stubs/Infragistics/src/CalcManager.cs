// Stand-in for Infragistics.Win.CalcEngine and Infragistics.Win.UltraWinCalcManager: a calc manager that compiles
// and evaluates column formulas (sum, count, avg, min, max of one column, e.g. "sum([ISTDFlag])") over the rows of
// a grid band, addressed as "//<grid name>/<band key>/<child band key>...". Only the members 012 calls.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Text.RegularExpressions;
using Infragistics.Win.UltraWinGrid;

namespace Infragistics.Win.CalcEngine
{
    /// <summary>Something a formula is evaluated against: here the rows of a grid band.</summary>
    public interface IUltraCalcReference
    {
        string AbsoluteName { get; }
    }

    public interface IUltraCalcFormula
    {
        string FormulaString { get; }
        UltraCalcValue Evaluate(IUltraCalcReference reference);
    }

    public interface IUltraCalcManager
    {
        /// <summary>The reference of the absolute name, or null when nothing has it.</summary>
        IUltraCalcReference GetReference(string absoluteName);
        /// <summary>Compiles the formula; a formula it cannot read throws a FormatException.</summary>
        IUltraCalcFormula CompileFormula(IUltraCalcReference baseReference, string formula);
    }

    /// <summary>The value a formula gives.</summary>
    public class UltraCalcValue
    {
        private readonly double m_value;

        public UltraCalcValue(double value)
        {
            m_value = value;
        }

        /// <summary>
        /// The provider is ignored in this stub, as the held value is always a double, unlike
        /// Infragistics, whose value converts its underlying object with it.
        /// </summary>
        public double ToDouble(IFormatProvider provider)
        {
            return m_value;
        }

        public int ToInt32(IFormatProvider provider)
        {
            return Convert.ToInt32(m_value, provider);
        }

        public override string ToString()
        {
            return m_value.ToString(CultureInfo.CurrentCulture);
        }
    }
}

namespace Infragistics.Win.UltraWinCalcManager
{
    using Infragistics.Win.CalcEngine;

    public class UltraCalcManager : Component, IUltraCalcManager
    {
        /// <summary>
        /// Only sum, count, avg, min or max of one bracketed column is understood here,
        /// case-insensitively; the Infragistics calc engine compiles a much wider formula language,
        /// so any other formula, such as arithmetic or a function with more arguments, throws
        /// FormatException in this stub.
        /// </summary>
        private static readonly Regex s_formula = new Regex(@"^\s*(sum|count|avg|min|max)\s*\(\s*\[([^\]]+)\]\s*\)\s*$", RegexOptions.IgnoreCase);
        private readonly List<UltraGrid> m_grids = new List<UltraGrid>();

        internal void AddGrid(UltraGrid grid)
        {
            if (!m_grids.Contains(grid))
                m_grids.Add(grid);
        }

        internal void RemoveGrid(UltraGrid grid)
        {
            m_grids.Remove(grid);
        }

        /// <summary>
        /// Only band paths of grids registered through AddGrid resolve here, as "//grid/band/child
        /// band"; other references the Infragistics calc manager resolves, such as columns, cells
        /// or named references, give null in this stub.
        /// </summary>
        public IUltraCalcReference GetReference(string absoluteName)
        {
            if (absoluteName == null || !absoluteName.StartsWith("//", StringComparison.Ordinal))
                return null;
            string[] parts = absoluteName.Substring(2).Split('/');
            UltraGrid grid = m_grids.Find(g => g.Name == parts[0]);
            if (grid == null || parts.Length < 2)
                return null;
            string[] bands = new string[parts.Length - 1];
            Array.Copy(parts, 1, bands, 0, bands.Length);
            return new BandReference(absoluteName, grid, bands);
        }

        public IUltraCalcFormula CompileFormula(IUltraCalcReference baseReference, string formula)
        {
            Match match = s_formula.Match(formula ?? string.Empty);
            if (!match.Success)
                throw new FormatException("Formula not understood: " + formula);
            return new ColumnFormula(formula, match.Groups[1].Value.ToLowerInvariant(), match.Groups[2].Value.Trim());
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                foreach (UltraGrid grid in m_grids.ToArray())
                {
                    if (grid.CalcManager == this)
                        grid.CalcManager = null;
                }
                m_grids.Clear();
            }
            base.Dispose(disposing);
        }

        /// <summary>The rows of a band path in a grid, from the grid's first band down.</summary>
        private sealed class BandReference : IUltraCalcReference
        {
            private readonly string m_name;
            private readonly UltraGrid m_grid;
            private readonly string[] m_bands;

            internal BandReference(string name, UltraGrid grid, string[] bands)
            {
                m_name = name;
                m_grid = grid;
                m_bands = bands;
            }

            public string AbsoluteName
            {
                get { return m_name; }
            }

            internal List<UltraGridRow> GetRows()
            {
                List<UltraGridRow> rows = new List<UltraGridRow>();
                Collect(m_grid.Rows, 0, rows);
                return rows;
            }

            private void Collect(RowsCollection collection, int level, List<UltraGridRow> rows)
            {
                foreach (UltraGridRow row in collection)
                {
                    UltraGridGroupByRow group = row as UltraGridGroupByRow;
                    if (group != null)
                    {
                        Collect(group.Rows, level, rows);
                        continue;
                    }
                    if (row.Band.Key != m_bands[level])
                        continue;
                    if (level == m_bands.Length - 1)
                    {
                        rows.Add(row);
                        continue;
                    }
                    if (row.ChildBands.Exists(m_bands[level + 1]))
                        Collect(row.ChildBands[m_bands[level + 1]].Rows, level + 1, rows);
                }
            }
        }

        /// <summary>An aggregate of one column over the rows of the reference.</summary>
        private sealed class ColumnFormula : IUltraCalcFormula
        {
            private readonly string m_text;
            private readonly string m_function;
            private readonly string m_column;

            internal ColumnFormula(string text, string function, string column)
            {
                m_text = text;
                m_function = function;
                m_column = column;
            }

            public string FormulaString
            {
                get { return m_text; }
            }

            public UltraCalcValue Evaluate(IUltraCalcReference reference)
            {
                BandReference band = reference as BandReference;
                if (band == null)
                    throw new ArgumentException("Not a band reference", "reference");
                int count = 0;
                double sum = 0, min = double.NaN, max = double.NaN;
                foreach (UltraGridRow row in band.GetRows())
                {
                    if (!row.Cells.Exists(m_column))
                        continue;
                    object value = row.Cells[m_column].Value;
                    if (value == null || value is DBNull)
                        continue;
                    double d = value is bool ? ((bool)value ? 1 : 0) : Convert.ToDouble(value, CultureInfo.InvariantCulture);
                    count++;
                    sum += d;
                    min = double.IsNaN(min) ? d : Math.Min(min, d);
                    max = double.IsNaN(max) ? d : Math.Max(max, d);
                }
                switch (m_function)
                {
                    case "count": return new UltraCalcValue(count);
                    case "avg": return new UltraCalcValue(count == 0 ? 0 : sum / count);
                    case "min": return new UltraCalcValue(count == 0 ? 0 : min);
                    case "max": return new UltraCalcValue(count == 0 ? 0 : max);
                    default: return new UltraCalcValue(sum);
                }
            }
        }
    }
}
