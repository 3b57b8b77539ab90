using System;
using System.Collections.Generic;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
	/// <summary>
	/// A deconvoluted component: a peak of a chromatogram, from the valley before its apex to the
	/// valley after it. Its spectrum is the spectrum at the apex less the spectrum at the lower of
	/// the two valleys (the baseline); its peak shape is the abundance of that spectrum's base ion
	/// in each scan of the peak.
	/// </summary>
	public sealed class Component
	{
		private readonly double m_retentionTime;
		private readonly ISpectrum m_spectrum;
		private readonly PeakShape m_peakShape;

		private Component(double retentionTime, ISpectrum spectrum, PeakShape peakShape)
		{
			m_retentionTime = retentionTime;
			m_spectrum = spectrum;
			m_peakShape = peakShape;
		}

		/// <summary>
		/// The retention time of the apex.
		/// </summary>
		public double RetentionTime
		{
			get { return m_retentionTime; }
		}

		/// <summary>
		/// The spectrum at the apex less the baseline; only the ions left above zero.
		/// </summary>
		public ISpectrum Spectrum
		{
			get { return m_spectrum; }
		}

		public PeakShape PeakShape
		{
			get { return m_peakShape; }
		}

		/// <summary>
		/// The component at an apex of the sample's chromatogram (an index that
		/// <see cref="CmdAppendMethodFromScanData.FindApexes"/> found).
		/// </summary>
		public static Component FromApex(IMSDataAccess dataAccess, IChromatogram chromatogram, int apex)
		{
			int left = apex;
			while (left > 0 && chromatogram.YArray[left - 1] <= chromatogram.YArray[left])
			{
				left--;
			}
			int right = apex;
			while (right < chromatogram.Count - 1 && chromatogram.YArray[right + 1] <= chromatogram.YArray[right])
			{
				right++;
			}
			ISpectrum[] scans = new ISpectrum[right - left + 1];
			for (int i = 0; i < scans.Length; i++)
			{
				scans[i] = dataAccess.GetSpectrum(chromatogram.XArray[left + i], chromatogram.XArray[left + i]);
			}
			int baseline = chromatogram.YArray[left] <= chromatogram.YArray[right] ? left : right;
			ISpectrum spectrum = Subtract(scans[apex - left], scans[baseline - left]);

			int baseIon = -1;
			for (int p = 0; p < spectrum.Count; p++)
			{
				if (baseIon < 0 || spectrum.YArray[p] > spectrum.YArray[baseIon])
				{
					baseIon = p;
				}
			}
			double[] x = new double[scans.Length];
			double[] y = new double[scans.Length];
			for (int i = 0; i < scans.Length; i++)
			{
				x[i] = chromatogram.XArray[left + i];
				int ion = baseIon < 0 ? -1 : FindIon(scans[i], spectrum.XArray[baseIon]);
				y[i] = ion < 0 ? 0 : scans[i].YArray[ion];
			}
			return new Component(chromatogram.XArray[apex], spectrum, new PeakShape(x, y));
		}

		/// <summary>
		/// The index of the spectrum's ion nearest the m/z within half a unit; -1 for none.
		/// </summary>
		internal static int FindIon(ISpectrum spectrum, double mz)
		{
			int nearest = -1;
			for (int i = 0; i < spectrum.Count; i++)
			{
				if (Math.Abs(spectrum.XArray[i] - mz) <= 0.5
					&& (nearest < 0 || Math.Abs(spectrum.XArray[i] - mz) < Math.Abs(spectrum.XArray[nearest] - mz)))
				{
					nearest = i;
				}
			}
			return nearest;
		}

		/// <summary>
		/// The spectrum less the baseline's abundance at the same m/z (within half a unit); only the
		/// ions left above zero are kept.
		/// </summary>
		private static ISpectrum Subtract(ISpectrum spectrum, ISpectrum baseline)
		{
			List<double> mz = new List<double>();
			List<float> abundance = new List<float>();
			for (int i = 0; i < spectrum.Count; i++)
			{
				float y = spectrum.YArray[i];
				int nearest = FindIon(baseline, spectrum.XArray[i]);
				if (nearest >= 0)
				{
					y -= baseline.YArray[nearest];
				}
				if (y > 0)
				{
					mz.Add(spectrum.XArray[i]);
					abundance.Add(y);
				}
			}
			return new Spectrum(mz.ToArray(), abundance.ToArray(), spectrum.Title, spectrum.SpectrumType, spectrum.ScanRange);
		}
	}

	/// <summary>
	/// A component's chromatographic peak: retention times (minutes) and abundances.
	/// </summary>
	public sealed class PeakShape
	{
		private readonly double[] m_x;
		private readonly double[] m_y;

		internal PeakShape(double[] x, double[] y)
		{
			m_x = x;
			m_y = y;
		}

		public double[] XArray
		{
			get { return m_x; }
		}

		public double[] YArray
		{
			get { return m_y; }
		}
	}
}
