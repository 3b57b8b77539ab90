// Stand-in for the spectrum helpers of the outside library access (Agilent.MassSpectrometry.DataAnalysis):
// peak arrays as Base64 text and the m/z signature of a spectrum.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>Peak arrays as Base64 text: the doubles' 8-byte little-endian values, one after another.</summary>
    public static class SpectrumUtils
    {
        public static string DoubleArrayToBase64(double[] values)
        {
            if (null == values)
            {
                throw new ArgumentNullException("values");
            }
            byte[] bytes = new byte[values.Length * 8];
            for (int i = 0; i < values.Length; i++)
            {
                byte[] b = BitConverter.GetBytes(values[i]);
                if (!BitConverter.IsLittleEndian) Array.Reverse(b);
                Buffer.BlockCopy(b, 0, bytes, i * 8, 8);
            }
            return Convert.ToBase64String(bytes);
        }

        /// <exception cref="FormatException">The text is not Base64 or not a whole number of doubles.</exception>
        public static double[] Base64ToDoubleArray(string text)
        {
            if (null == text)
            {
                throw new ArgumentNullException("text");
            }
            byte[] bytes = Convert.FromBase64String(text);
            if (0 != bytes.Length % 8)
            {
                throw new FormatException("The peak data is not a whole number of 8-byte values.");
            }
            double[] values = new double[bytes.Length / 8];
            byte[] b = new byte[8];
            for (int i = 0; i < values.Length; i++)
            {
                Buffer.BlockCopy(bytes, i * 8, b, 0, 8);
                if (!BitConverter.IsLittleEndian) Array.Reverse(b);
                values[i] = BitConverter.ToDouble(b, 0);
            }
            return values;
        }
    }

    /// <summary>The m/z signature used to index spectra for searching.</summary>
    public static class SpectrumIndex
    {
        /// <summary>Number of peaks that make up a signature.</summary>
        public const int SignaturePeaks = 10;

        /// <summary>
        /// The nominal (unit bin) m/z of the most abundant peaks, at most <see cref="SignaturePeaks"/>, in
        /// ascending order and separated by commas; e.g. peaks 41/20, 43/100, 57/60 give "41,43,57".
        /// </summary>
        public static string GetSpectrumSignature(double[] mz, double[] abundance)
        {
            if (null == mz || null == abundance)
            {
                throw new ArgumentNullException(null == mz ? "mz" : "abundance");
            }
            int n = Math.Min(mz.Length, abundance.Length);
            List<int> order = new List<int>(n);
            for (int i = 0; i < n; i++) order.Add(i);
            // Most abundant first; equal abundances keep the lower m/z first.
            order.Sort(delegate(int a, int b)
            {
                int c = abundance[b].CompareTo(abundance[a]);
                return (0 != c) ? c : mz[a].CompareTo(mz[b]);
            });
            SortedSet<int> bins = new SortedSet<int>();
            for (int i = 0; i < order.Count && bins.Count < SignaturePeaks; i++)
            {
                bins.Add((int)Math.Round(mz[order[i]], MidpointRounding.AwayFromZero));
            }
            StringBuilder sb = new StringBuilder();
            foreach (int bin in bins)
            {
                if (0 < sb.Length) sb.Append(',');
                sb.Append(bin.ToString(CultureInfo.InvariantCulture));
            }
            return sb.ToString();
        }
    }
}
