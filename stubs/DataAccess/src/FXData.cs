// Stand-in for the plotted-data types of the outside core data access library (Agilent.MassSpectrometry.DataAnalysis):
// x/y data with its units and plot preferences, peaks and peak lists.
using System;
using System.Collections;
using System.Drawing;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>Converts values between units.</summary>
    public interface IUnitsConverter
    {
        double Convert(DataUnit from, DataUnit to, double value);
    }

    /// <summary>Points by index.</summary>
    public interface IXYStore
    {
        void GetPoint(int index, out double x, out double y);
        double GetX(int index);
    }

    /// <summary>The store of the points of x/y data.</summary>
    public interface IFXStore : IXYStore
    {
    }

    /// <summary>The extent of stored x/y data.</summary>
    public interface IFXLimits
    {
        /// <summary>The number of points stored.</summary>
        int Count { get; }
    }

    /// <summary>x/y data (a chromatogram or spectrum) as the plots show it.</summary>
    public interface IFXData : IUnitsConverter
    {
        int Count { get; }
        string Title { get; }
        /// <summary>What the data was acquired with (e.g. an IMassSpecDescription), or null.</summary>
        object Description { get; }
        IFXLimits Limits { get; }
        IFXStore XYStore { get; }
        /// <summary>Sets the drawing mode and axis labels that suit the data.</summary>
        void InitializePlotPreferences(IPlotPreferences preferences);
    }

    /// <summary>An MS chromatogram, with the time segments of its run.</summary>
    public interface IMSChromatogram : IChromatogram
    {
        RangeCollection TimeSegments { get; }
    }

    public interface IUnitsAndPrecision
    {
        int PrecisionDigits { get; }
    }

    public interface IMZOfInterest
    {
        IUnitsAndPrecision UnitsAndPrecision { get; }
    }

    public interface IMSDetails
    {
        IMZOfInterest MZOfInterest { get; }
    }

    /// <summary>The description of MS data: its m/z of interest and their precision.</summary>
    public interface IMassSpecDescription
    {
        IMSDetails MSDetails { get; }
    }

    public enum DrawingMode
    {
        Lines,
        Spikes,
        Markers,
    }

    /// <summary>How x/y data is drawn and its axes labelled.</summary>
    public interface IPlotPreferences
    {
        DrawingMode DrawingMode { get; set; }
        Color LineColor { get; set; }
        string XAxisLabel { get; set; }
        string XAxisUnitLabel { get; set; }
        string YAxisLabel { get; set; }
        string YAxisUnitLabel { get; set; }
    }

    public class PlotPreferences : IPlotPreferences
    {
        public PlotPreferences()
        {
            DrawingMode = DrawingMode.Lines;
            LineColor = SystemColors.WindowText;
        }

        public DrawingMode DrawingMode { get; set; }
        public Color LineColor { get; set; }
        public string XAxisLabel { get; set; }
        public string XAxisUnitLabel { get; set; }
        public string YAxisLabel { get; set; }
        public string YAxisUnitLabel { get; set; }
    }

    /// <summary>A peak: its height and the baseline's response under its apex.</summary>
    public interface IPeak
    {
        double Height { get; }
        double BaselineAtCenterX { get; }
    }

    /// <summary>The peaks found on a chromatogram.</summary>
    public interface IPeakList : IEnumerable
    {
        int Count { get; }
        IPeak this[int index] { get; }
        int IndexOf(IPeak peak);
    }
}
