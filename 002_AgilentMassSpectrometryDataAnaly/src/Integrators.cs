using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using Agilent.MassSpectrometry.DataAnalysis;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
	/// <summary>
	/// An integrator of a compound's or qualifier's chromatogram, with its parameters and peak filters.
	/// </summary>
	public interface IIntegrator
	{
		IntegratorType GetType();

		IPSetPeakFilter PeakFilters { get; }

		/// <summary>
		/// The peaks of the chromatogram that the peak filters keep, in time order.
		/// </summary>
		List<ChromPeak> FindPeaks(IChromatogram chromatogram);
	}

	/// <summary>
	/// The general integrator (RTE; the Agile integrators take no parameters and use its defaults):
	/// thresholds in percent of the chromatogram's highest point.
	/// </summary>
	public partial class GeneralIntegrator : IIntegrator
	{
		private IntegratorType m_type = IntegratorType.RTE;
		private IPSetRTEIntegrator m_parameters = new PSetRTEIntegrator();
		private IPSetPeakFilter m_peakFilters = new PSetChromPeakFilter();

		public GeneralIntegrator()
		{
		}

		public GeneralIntegrator(IntegratorType type)
		{
			m_type = type;
		}

		public IPSetRTEIntegrator Parameters
		{
			get { return m_parameters; }
		}

		public IPSetPeakFilter PeakFilters
		{
			get { return m_peakFilters; }
			set { m_peakFilters = value; }
		}

		IntegratorType IIntegrator.GetType()
		{
			return m_type;
		}

		/// <summary>
		/// Reads the parameters (XML, one element or attribute per parameter) into a new parameter set,
		/// which the integrator then uses; unknown names are ignored.
		/// </summary>
		public IPSetRTEIntegrator ParseIntegratorParameters(string parameterXml)
		{
			IPSetRTEIntegrator parameters = new PSetRTEIntegrator();
			foreach (KeyValuePair<string, string> parameter in ReadParameters(parameterXml) ?? new List<KeyValuePair<string, string>>())
			{
				IParameter target = parameters[parameter.Key];
				if (null != target)
				{
					target.Value = Convert.ChangeType(parameter.Value, target.Value.GetType(), CultureInfo.InvariantCulture);
				}
			}
			m_parameters = parameters;
			return parameters;
		}

		/// <summary>
		/// Finds the peaks on the means of DataPointSampling points in a row, then integrates each
		/// between its start and end on the chromatogram itself.
		/// </summary>
		public List<ChromPeak> FindPeaks(IChromatogram chromatogram)
		{
			int sampling = (int)Math.Max(1, m_parameters.DataPointSampling);
			int count = chromatogram.Count / sampling;
			double[] x = new double[count];
			float[] y = new float[count];
			for (int i = 0; i < count * sampling; i++)
			{
				x[i / sampling] += chromatogram.XArray[i] / sampling;
				y[i / sampling] += chromatogram.YArray[i] / sampling;
			}
			Chromatogram detection = new Chromatogram(x, y, chromatogram.Title, chromatogram.ChromatogramType);
			double highest = ChromPeakDetector.Highest(detection);
			List<ChromPeak> peaks = ChromPeakDetector.FindPeaks(detection, highest * m_parameters.StartThreshold / 100,
				highest * m_parameters.StopThreshold / 100, 3);
			if (sampling > 1)
			{
				peaks = peaks.ConvertAll(peak => ChromPeakDetector.Integrate(chromatogram, peak.StartX, ChromPeakDetector.At(chromatogram, peak.StartX),
					peak.EndX, ChromPeakDetector.At(chromatogram, peak.EndX)));
			}
			return ChromPeakDetector.Filter(peaks, m_peakFilters);
		}
	}

	/// <summary>
	/// The Genie integrator: an absolute threshold above the chromatogram's lowest point, peaks
	/// narrower than the initial peak width or smaller than the area reject are dropped.
	/// </summary>
	public class GenieIntegrator : IIntegrator
	{
		private IPSetGenieIntegrator m_parameters = new PSetGenieIntegrator();
		private IPSetPeakFilter m_peakFilters = new PSetChromPeakFilter();

		public IPSetGenieIntegrator Parameters
		{
			get { return m_parameters; }
		}

		public IPSetPeakFilter PeakFilters
		{
			get { return m_peakFilters; }
			set { m_peakFilters = value; }
		}

		IntegratorType IIntegrator.GetType()
		{
			return IntegratorType.Genie;
		}

		/// <summary>
		/// True when both parameter sets hold the same integrator and values.
		/// </summary>
		public static bool AreParametersEqual(string parameterXml1, string parameterXml2)
		{
			return GeneralIntegrator.AreParametersEqual(parameterXml1, parameterXml2);
		}

		public IPSetGenieIntegrator ParseIntegratorParameters(string parameterXml)
		{
			IPSetGenieIntegrator parameters = new PSetGenieIntegrator();
			foreach (KeyValuePair<string, string> parameter in GeneralIntegrator.ReadParameters(parameterXml) ?? new List<KeyValuePair<string, string>>())
			{
				PropertyInfo property = typeof(IPSetGenieIntegrator).GetProperty(parameter.Key);
				if (null != property)
				{
					property.SetValue(parameters, Convert.ChangeType(parameter.Value, property.PropertyType, CultureInfo.InvariantCulture), null);
				}
			}
			m_parameters = parameters;
			return parameters;
		}

		public List<ChromPeak> FindPeaks(IChromatogram chromatogram)
		{
			List<ChromPeak> peaks = ChromPeakDetector.FindPeaks(chromatogram, m_parameters.InitialThreshold, m_parameters.InitialThreshold, 2);
			peaks.RemoveAll(peak => peak.EndX - peak.StartX < m_parameters.InitialPeakWidth || peak.Area < m_parameters.InitialAreaReject);
			return ChromPeakDetector.Filter(peaks, m_peakFilters);
		}
	}

	/// <summary>
	/// Makes the integrator a compound or qualifier row names, with the row's parameters and peak
	/// filters (a qualifier without its own takes its compound's).
	/// </summary>
	public static class IntegratorFactory
	{
		public static IIntegrator GetIntegrator(QuantitationDataSet.TargetCompoundRow row)
		{
			return Create(row.IsIntegratorNull() ? null : row.Integrator, row.IsIntegrationParametersNull() ? null : row.IntegrationParameters,
				row.IsPeakFilterThresholdNull() ? null : row.PeakFilterThreshold, row["PeakFilterThresholdValue"], row["ThresholdNumberOfPeaks"]);
		}

		public static IIntegrator GetIntegrator(QuantitationDataSet.TargetQualifierRow row)
		{
			QuantitationDataSet.TargetCompoundRow compound = row.TargetCompoundRowParent;
			bool ownFilter = !row.IsPeakFilterThresholdNull();
			return Create(compound.IsIntegratorNull() ? null : compound.Integrator,
				row.IsIntegrationParametersNull() ? (compound.IsIntegrationParametersNull() ? null : compound.IntegrationParameters) : row.IntegrationParameters,
				ownFilter ? row.PeakFilterThreshold : (compound.IsPeakFilterThresholdNull() ? null : compound.PeakFilterThreshold),
				ownFilter ? row["PeakFilterThresholdValue"] : compound["PeakFilterThresholdValue"],
				row.IsThresholdNumberOfPeaksNull() ? compound["ThresholdNumberOfPeaks"] : row["ThresholdNumberOfPeaks"]);
		}

		private static IIntegrator Create(string integrator, string parameters, string threshold, object thresholdValue, object peakCount)
		{
			IntegratorType type;
			if (null == integrator || !Enum.TryParse<IntegratorType>(integrator, out type))
			{
				type = Integrator.DefaultIntegratorType;
			}
			PSetChromPeakFilter filter = new PSetChromPeakFilter();
			double value = thresholdValue is double ? (double)thresholdValue : 0.0;
			switch (threshold)
			{
			case "AreaAbsolute":
				filter.PeakFilter = PeakFilterType.PeakFilter_AreaAbs;
				filter.PeakAreaAbsThreshold = value;
				break;
			case "AreaPercent":
				filter.PeakFilter = PeakFilterType.PeakFilter_AreaPct;
				filter.PeakAreaPctThreshold = value;
				break;
			case "HeightAbsolute":
				filter.PeakFilter = PeakFilterType.PeakFilter_HeightAbs;
				filter.PeakHeightAbsThreshold = value;
				break;
			case "HeightPercent":
				filter.PeakFilter = PeakFilterType.PeakFilter_HeightPct;
				filter.PeakHeightPctThreshold = value;
				break;
			}
			if (peakCount is int)
			{
				filter.PeakFilter |= PeakFilterType.PeakFilter_MaxNum;
				filter.MaximumPeakCount = (int)peakCount;
			}
			if (IntegratorType.Genie == type)
			{
				GenieIntegrator genie = new GenieIntegrator();
				genie.ParseIntegratorParameters(parameters);
				genie.PeakFilters = filter;
				return genie;
			}
			GeneralIntegrator general = new GeneralIntegrator(type);
			general.ParseIntegratorParameters(parameters);
			general.PeakFilters = filter;
			return general;
		}
	}
}
