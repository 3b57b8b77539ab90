/*
 * Lets the user set a peak baseline by hand on a chromatogram pane and turn it into an
 * integrate-peak command. StartIntegration, GetRubberBandPoints and EndIntegration must be called
 * in that order. StartIntegration stores the hit type, series index and fixed anchor point in
 * instance fields; the other two read them, and EndIntegration clears the type and indices
 * afterwards. HitTest decides whether a position is on a peak's baseline start or end handle, or
 * only on a pane holding a chromatogram. ValidatePoints turns a mouse position into a baseline
 * point, plus a point on the trace when a vertical drop line is needed, using FindNearestIndex and
 * GetVerticalPoint.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Agilent.MassSpectrometry.CommandModel;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.ChromSpecData;
using Agilent.MassSpectrometry.EventManipulating.Model;
using Agilent.MassSpectrometry.GUI.Plot;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    internal class ManualIntegration : IManualIntegration
    {
        /// <summary>
        /// Pixel tolerance applied separately to X and Y, inclusive, so the target is a 9-by-9
        /// pixel box; a handle drawn at (200,150) is hit from (203,146) but not from (205,150).
        /// </summary>
        internal const int TrapSize = 4;

        #region Constructor

        public ManualIntegration()
        {
        }

        #endregion

        #region Variables

        private const string CatEnter = "[ENTER] ManualIntegration";
        private const string CatFinish = "[FINISH] ManualIntegration";

        /// <summary>
        /// Series chosen by StartIntegration; -1 means none, which ValidatePoints rejects, so an
        /// EndIntegration with no matching start issues no command.
        /// </summary>
        private int m_seriesIndex = -1;
        private int m_peakIndex = -1;
        /// <summary>
        /// Which kind of drag is in progress; GetRubberBandPoints draws nothing while it is None.
        /// </summary>
        private ManualIntegrationType m_type = ManualIntegrationType.None; 
        /// <summary>
        /// The fixed end of the baseline in data units, held from StartIntegration until
        /// EndIntegration pairs it with the release point.
        /// </summary>
        private DataPoint m_anotherDataPoint;
        /// <summary>
        /// Set only in the SetBaseLine case of StartIntegration; it tells GetRubberBandPoints to
        /// draw a drop line from the trace to the fixed end.
        /// </summary>
        private bool m_needsVerticalPoint;
        private DataPoint m_verticalDataPoint;
        
        #endregion

        #region Methods

        /// <summary>
        /// Returns SetBaseLineRightTop or SetBaseLineLeftBottom when the point lies within TrapSize
        /// of a peak's baseline end or start. It returns SetBaseLine when some target series holds
        /// a chromatogram, and None otherwise. On a handle hit, series is the series owning that
        /// peak; on SetBaseLine it is the highest-indexed chromatogram series.
        /// </summary>
        internal static ManualIntegrationType HitTest(
            QuantChromSpecControl control, 
            Pane pane, Point point,
			out int series, out int peakIndex,
			out double startX, out double startY, 
            out double endX, out double endY)
        {
			// Resetting the outputs means a None result leaves series at -1 and the coordinates at
			// zero; peakIndex is never assigned after this, so it stays -1 on every path.
			series = peakIndex = -1;
            startX = startY = endX = endY = 0;
            bool isOnCurve = false;
			// The parameter is reused to hold pane coordinates, which is what both the bounds test
			// and the later DataToPoint comparisons need.
			point = pane.ControlPointToPanePoint(point);
			if (!pane.PlotArea.Bounds.Contains(point))
			{
				return ManualIntegrationType.None;
			}

            ChromSpecData.PlotData plotData = pane.PlotData as ChromSpecData.PlotData;
			// first pass to find whether on any curve
			for (int i = plotData.Count - 1; 0 <= i; --i)
			{
				// Walking from the last series down means, when two peaks share a handle position,
				// the higher-indexed series wins.
				ChromSpecData.SeriesDataBase sdb = plotData[i];
				if (null == sdb) continue;

				// Only target compound and qualifier traces can be manually integrated; other
				// series are ignored for both the curve and the handle checks.
				if (!(sdb.RowId is TargetCompoundRowId) && !(sdb.RowId is TargetQualifierRowId)) continue;
				// No distance to the trace is measured: the first chromatogram series met in the
				// reverse walk is enough to make the result SetBaseLine.
				if (!isOnCurve)
				{
					ChromSpecData.FXDataSeries sd = sdb as ChromSpecData.FXDataSeries;
					if (null != sd && null != sd.FXData as IChromatogram)
					{
						series = i;
						isOnCurve = true;
					}
				}

				// The coordinate outputs double as FillPeak's ref arguments, so after the loop
				// they hold whatever the last examined peak wrote.
				for (int p = sdb.PeakCount - 1; 0 <= p; p--)
				{
					int startPeakIndex = -1;
					int endPeakIndex = -1;
					System.Drawing.Color color = Color.Empty;
					System.Drawing.Color borderColor = Color.Empty;
					// Peaks that FillPeak declines to supply give no handles to hit.
					if (!sdb.FillPeak(p, ref startPeakIndex, ref endPeakIndex,
						ref startX, ref startY, ref endX, ref endY,
						ref color, ref borderColor)
						)
					{
						continue;
					}
					// convert datax/base to rt

                    startX = ChromSpecData.PlotData.ConvertX(control, sdb, startX);
                    // Only the X values are converted; the Y values go to DataToPoint as FillPeak
                    // gave them.
                    endX = ChromSpecData.PlotData.ConvertX(control, sdb, endX);

					
					// check at end point first
					Point testPoint = pane.DataToPoint(endX, endY);
					// The end handle is tested before the start handle, so on a peak narrow enough
					// for both boxes to cover the mouse, the right end is picked.
					if (TrapSize >= Math.Abs(testPoint.X - point.X) &&
						TrapSize >= Math.Abs(testPoint.Y - point.Y)
						)
					{
						series = i;
						return ManualIntegrationType.SetBaseLineRightTop;
					}
					// else check start point
					testPoint = pane.DataToPoint(startX, startY);
					if (TrapSize >= Math.Abs(testPoint.X - point.X) &&
						TrapSize >= Math.Abs(testPoint.Y - point.Y)
						)
					{
						series = i;
						return ManualIntegrationType.SetBaseLineLeftBottom;
					}
				}
			}

			// Being on no handle and having no chromatogram series yields None, even inside the
			// plot area.
			if (!isOnCurve)
			{
				return ManualIntegrationType.None;
			}

            return ManualIntegrationType.SetBaseLine;
        }
		
 
        /// <summary>
        /// Binary search over point indices s..e, which assumes the series X values ascend. For X
        /// values [1,2,4,8] and x=5: m=1 (2&lt;5) narrows to 1..3, m=2 (4&lt;5) narrows to 2..3,
        /// then |4-5|=1 beats |8-5|=3, giving 2.
        /// </summary>
        internal static int FindNearestIndex(IPlotData plotdata, int series, double x, int s, int e)
        {
            double dataX, dataY;
            double x1, x2;
            // Once the range is down to one or two indices, the closer of the two ends is
            // returned; a tie goes to e. With s equal to e, as for a one-point series, the result
            // is that point.
            if (1 >= e - s)
            {
                // base on rt or base, now it is on rt
                plotdata.GetPoint(series, s, out x1, out dataY);
                plotdata.GetPoint(series, e, out x2, out dataY);
                if (Math.Abs(x1 - x) < Math.Abs(x2 - x)) return s;
                return e;
            }

            int m = (s + e)/2;
            plotdata.GetPoint(series, m, out dataX, out dataY);
            // An exact match on the midpoint stops the search early; otherwise the half that still
            // brackets x is searched, keeping m in both halves.
            if (dataX == x) return m;
            if (dataX > x)
            {
                return FindNearestIndex(plotdata, series, x, s, m);
            }

            return FindNearestIndex(plotdata, series, x, m, e);
        }

        /// <summary>
        /// Plain pair of data-unit coordinates used for baseline anchors, snapped points and points
        /// on the trace.
        /// </summary>
        struct DataPoint
        {
            internal double x;
            internal double y;

            private static DataPoint _empty = new DataPoint();
            
            /// <summary>
            /// Being a struct, each read of Empty hands out a copy at (0,0), so callers can fill it
            /// in without changing the shared value.
            /// </summary>
            internal static DataPoint Empty
            {
                get
                {
                    return _empty;
                }
            }
        }

        /// <summary>
        /// Linearly interpolates the trace's Y at x, using the nearest sample and its neighbour on
        /// x's side. With nearest (2,10), next (4,20) and x=3 this gives 10+1*10/2=15. It returns
        /// false when x equals the sample X exactly, or when the needed neighbour lies past either
        /// end of the series.
        /// </summary>
        static bool GetVerticalPoint(IPlotData plotData, 
            int seriesIndex,
             int nearestPointIndex, double x, out double y)
        {
            y = 0;
            double dataX, dataY;

            int num = plotData.GetPointCount(seriesIndex);
            plotData.GetPoint(seriesIndex, nearestPointIndex, out dataX, out dataY);

            if (x > dataX)
            {
                if (nearestPointIndex < num - 1)
                {
                    double nextDataX, nextDataY;
                    plotData.GetPoint(seriesIndex, nearestPointIndex + 1, out nextDataX, out nextDataY);
                    y = dataY + (x - dataX) * (nextDataY - dataY) / (nextDataX - dataX);
                    return true;

                }
            }
            else if (x < dataX)
            {
                if (0 < nearestPointIndex)
                {
                    double prevDataX, prevDataY;
                    plotData.GetPoint(seriesIndex, nearestPointIndex - 1, out prevDataX, out prevDataY);
                    y = dataY + (x - dataX) * (prevDataY - dataY) / (prevDataX - dataX);
                    return true;
                }
            }

            return false;
         }

        /// <summary>
        /// Maps a mouse position to a baseline point (gridDataPoint) and, when needsVerticalLine is
        /// set, a point on the trace (verticalDataPoint) for the drop line. Callers pass gridding
        /// as true when Shift is not held. It returns false, leaving the ref values untouched, for
        /// a missing or out-of-range series, an empty series, a point outside the plot area, or,
        /// without gridding, an X beyond the series.
        /// </summary>
        static bool ValidatePoints(Pane pane, int seriesIndex, Point mousePoint,
            bool gridding, ref bool needsVerticalLine, 
            ref DataPoint gridDataPoint, ref DataPoint verticalDataPoint)
        {
            IPlotData plotData = pane.PlotData;
            if (null == plotData) return false;

            // These guards let the -1 series index left by a None hit or by EndIntegration fall
            // through as a plain false.
            if (0 > seriesIndex || seriesIndex >= plotData.GetSeriesCount()) return false;
            int numPoints = plotData.GetPointCount(seriesIndex);
            if (0 == numPoints) return false;

            Point point = pane.ControlPointToPanePoint(mousePoint);
            if (!pane.PlotArea.Bounds.Contains(point)) return false;
            double x = 0, y = 0;
            pane.PointToData(point, ref x, ref y);

            // Indices run from 0 to numPoints-1, so FindNearestIndex always yields a valid sample
            // and the negative check never triggers for it.
            int index = FindNearestIndex(plotData, seriesIndex, x, 0, numPoints - 1);
            if (0 > index) return false;

            double dataX, dataY;
            plotData.GetPoint(seriesIndex, index, out dataX, out dataY);
            Point dataPoint = pane.DataToPoint(dataX, dataY);

            if (gridding)
            {
                // With gridding on, a mouse within TrapSize of the nearest sample snaps the
                // baseline point onto that sample with no drop line.
                if (TrapSize >= Math.Abs(dataPoint.X - point.X) &&
                    TrapSize >= Math.Abs(dataPoint.Y - point.Y))
                {
                    gridDataPoint.x = dataX;
                    gridDataPoint.y = dataY;
                    needsVerticalLine = false;
                    return true;
                }
                // Otherwise X snaps to the nearest sample while Y keeps the mouse height, and the
                // sample itself becomes the top of the drop line.
                verticalDataPoint.x = dataX;
                verticalDataPoint.y = dataY;
                gridDataPoint.x = dataX;
                gridDataPoint.y = y;
                needsVerticalLine = true;
                return true;
            }

            // Without gridding, the mouse X must lie between the first and last sample X, because
            // GetVerticalPoint can only interpolate inside the trace.
            double boundX, boundY;
            plotData.GetPoint(seriesIndex, numPoints - 1, out boundX, out boundY);
            if (boundX < x) return false;
            plotData.GetPoint(seriesIndex, 0, out boundX, out boundY);
            if (boundX > x) return false;

            // An exact X match needs no interpolation: the sample is the drop-line top unless the
            // mouse Y also matches exactly.
            if (dataX == x) // hit vertical at a data point
            {
                if (dataY == y)
                {
                    gridDataPoint.x = x;
                    gridDataPoint.y = y;
                    needsVerticalLine = false;
                    return true;
                }

                gridDataPoint.x = x;
                gridDataPoint.y = y;
                needsVerticalLine = true;
                verticalDataPoint.x = dataX;
                verticalDataPoint.y = dataY;
                return true;
            }
            // Between samples, the baseline point stays at the mouse position and the drop line
            // runs straight up or down to the interpolated trace at the same X.
            if (GetVerticalPoint(plotData, seriesIndex, index, x, out dataY))
            {
                gridDataPoint.x = x;
                gridDataPoint.y = y;
                verticalDataPoint.x = x;
                verticalDataPoint.y = dataY;
                needsVerticalLine = true;
                return true;
            }
            return false;
         }
        #endregion

        #region IManualIntegration member functions

        #region IManualIntegration Members

        /// <summary>
        /// While the context reports a running command this returns None, so nothing is offered for
        /// manual integration; the extra outputs of the static HitTest are discarded.
        /// </summary>
        ManualIntegrationType IManualIntegration.HitTest(Pane pane, Point point)
        {
            QuantChromSpecControl qcsControl = pane.PlotControl as QuantChromSpecControl;
            if (qcsControl.DataNavigator.PresentationState.Context.IsCommandRunning)
            {
                return ManualIntegrationType.None;
            }

            int series = 0, peakIndex = 0;
            double x1 = 0, x2 = 0, y1 = 0, y2 = 0;
            return HitTest(qcsControl, pane, point, out series, out peakIndex, out x1, out y1, out x2, out y2);
        }

        /// <summary>
        /// Records the hit type and series and picks the fixed baseline end that the rest of the
        /// drag works from.
        /// </summary>
        void IManualIntegration.StartIntegration(Pane pane, Point startPoint, Keys modifierKeys)
		{
			Trace.WriteLineIf(ts.TraceInfo, "Enter - StartIntegration", CatEnter);
            QuantChromSpecControl qcsControl = pane.PlotControl as QuantChromSpecControl;
            double sx, sy, ex, ey;
            m_type = HitTest(qcsControl, pane, startPoint, out m_seriesIndex, out m_peakIndex, out sx, out sy, out ex, out ey);

			// Gridding is on unless Shift is held, matching the other two drag methods.
			bool gridding = (Keys.Shift != (modifierKeys & Keys.Shift));
            switch (m_type)
            {
                case ManualIntegrationType.SetBaseLine:
                    // For a fresh baseline, the fixed end comes from the start position itself,
                    // snapped or interpolated as ValidatePoints decides.
                    if (!ValidatePoints(pane, m_seriesIndex, startPoint, gridding, 
                        ref m_needsVerticalPoint, ref m_anotherDataPoint, ref m_verticalDataPoint))
                    {
                        // If the start position cannot be validated, the fixed end falls back to
                        // whatever start values HitTest last wrote, without a drop line.
                        m_needsVerticalPoint = false;
                        m_anotherDataPoint.x = sx;
                        m_anotherDataPoint.y = sy;
                    }
                    break;
                // Dragging the left handle keeps the peak's right end fixed; the right-handle case
                // below keeps the left end fixed.
                case ManualIntegrationType.SetBaseLineLeftBottom:
                    m_anotherDataPoint.x = ex;
                    m_anotherDataPoint.y = ey;
                    break;
                case ManualIntegrationType.SetBaseLineRightTop:
                    m_anotherDataPoint.x = sx;
                    m_anotherDataPoint.y = sy;
                    break;
            }
			
			Trace.WriteLineIf(ts.TraceInfo, "Finish - StartIntegration", CatFinish);
        }

        /// <summary>
        /// Builds the rubber-band polyline in data units and converts each point to control pixels.
        /// The order is trace above the fixed end, the fixed end, the current end, then trace at
        /// the current end, with either drop-line point left out when not needed. It returns null
        /// when the current point fails ValidatePoints or no drag type is set.
        /// </summary>
        Point[] IManualIntegration.GetRubberBandPoints(Pane pane, Point startPoint, Point point, Keys modifierKeys)
        {
			bool gridding = (Keys.Shift != (modifierKeys & Keys.Shift));
            DataPoint point2 = DataPoint.Empty;
            DataPoint point3 = DataPoint.Empty;
            bool needsVerticalLine = false;
            DataPoint[] pts = null;
            switch (m_type)
            {
                case ManualIntegrationType.SetBaseLine:
                    if (!ValidatePoints(pane, m_seriesIndex, point, gridding,
                        ref needsVerticalLine, ref point2, ref point3))
                    {
                        break;
                    }
                    // Four points result when both ends need drop lines, for example a fixed end
                    // snapped only in X and a current end between samples.
                    if (needsVerticalLine)
                    {
                        if (m_needsVerticalPoint)
                        {
                            pts = new DataPoint[4] { m_verticalDataPoint, m_anotherDataPoint, point2, point3 };
                        }
                        else
                        {
                            pts = new DataPoint[3] { m_anotherDataPoint, point2, point3 };
                        }
                    }
                    else
                    {
                        if (m_needsVerticalPoint)
                        {
                            pts = new DataPoint[3] { m_verticalDataPoint, m_anotherDataPoint, point2 };
                        }
                        else
                        {
                            pts = new DataPoint[2] { m_anotherDataPoint, point2 };
                        }
                    }
                    break;
                // Handle drags never include a drop line at the fixed end, since that end is an
                // existing baseline end rather than a mouse position.
                case ManualIntegrationType.SetBaseLineLeftBottom:
                case ManualIntegrationType.SetBaseLineRightTop:
                    if (!ValidatePoints(pane, m_seriesIndex, point, gridding,
                        ref needsVerticalLine, ref point2, ref point3))
                    {
                        break;
                    }

                    if (needsVerticalLine)
                    {
                        pts = new DataPoint[3] { m_anotherDataPoint, point2, point3 };
                    }
                    else
                    {
                        pts = new DataPoint[2] { m_anotherDataPoint, point2 };
                    }
                    break;
            }

            if (null != pts)
            {
                Point[] points = new Point[pts.Length];
                for (int i = 0; i< pts.Length; i++)
                {
                    // Each point goes data to pane pixels to control pixels, the inverse of the
                    // conversion ValidatePoints applied to the mouse.
                    points[i] = pane.PanePointToControlPoint(pane.DataToPoint(pts[i].x, pts[i].y));
                }
                return points;
            }

            return null;
        }

        /// <summary>
        /// Pairs the fixed end with the validated release point and runs the matching
        /// integrate-peak command. The drag state is then cleared whether or not a command ran.
        /// </summary>
        void IManualIntegration.EndIntegration(Pane pane, Point startPoint, Point point, Keys modifierKeys)
        {
            Trace.WriteLineIf(ts.TraceInfo, "Enter - EndIntegration", CatEnter);

			bool gridding = (Keys.Shift != (modifierKeys & Keys.Shift));
            bool needsVerticalLine = false;
            DataPoint dp2 = DataPoint.Empty;
            DataPoint dp3 = DataPoint.Empty;
            AppCommandBase cmd = null;

            if (ValidatePoints(pane, m_seriesIndex, point, gridding,
                        ref needsVerticalLine, ref dp2, ref dp3))
            {
                double x1 = m_anotherDataPoint.x;
                double y1 = m_anotherDataPoint.y;
                double x2 = dp2.x;
                double y2 = dp2.y;
                double sx, sy, ex, ey;
                // The baseline is ordered by X so the command always receives start before end;
                // when both X values are equal, the release point becomes the start.
                if (x1 < x2)
                {
                    sx = x1;
                    sy = y1;
                    ex = x2;
                    ey = y2;
                }
                else
                {
                    sx = x2;
                    sy = y2;
                    ex = x1;
                    ey = y1;
                }

                QuantChromSpecControl control = pane.PlotControl as QuantChromSpecControl;
                PresentationState state = control.DataNavigator.PresentationState;

                ChromSpecData.PlotData plotdata = pane.PlotData as ChromSpecData.PlotData;

                // this is coordinate.
                sx = plotdata[m_seriesIndex].ConvertX(control.ChromatogramXUnit, DataUnit.Minute, sx);
                // Only X values are converted, from the chart's X unit to minutes; the Y values
                // are passed on in data units.
                ex = plotdata[m_seriesIndex].ConvertX(control.ChromatogramXUnit, DataUnit.Minute, ex);

                RowIdBase rid = plotdata[m_seriesIndex].RowId;
                TargetCompoundRowId tcrid = rid as TargetCompoundRowId;
                TargetQualifierRowId tqrid = rid as TargetQualifierRowId;
                // Compound and qualifier rows get different command types; any other row kind
                // leaves cmd null and nothing runs.
                if (null != tcrid)
                {
                    // While the method is being edited, the setup commands take no batch or sample
                    // IDs, so the baseline is stored against the compound or qualifier itself
                    // rather than one sample's result.
                    if (control.DataNavigator.PresentationState.EditingMethod)
                    {
                        cmd = new CmdSetupManuallyIntegratePeak(state.Context,
		                    tcrid.CompoundId, sx, sy, ex, ey);
                    }
                    else
                    {
                        cmd = new CmdManuallyIntegratePeak(state.Context,
		                    rid.BatchId, rid.SampleId, tcrid.CompoundId, sx, sy, ex, ey);

                    }
                }

                else if (null != tqrid)
                {
                    if (state.EditingMethod)
                    {
                        cmd = new CmdSetupManuallyIntegrateQualifierPeak(state.Context,
		                    tqrid.CompoundId, tqrid.QualifierId, sx, sy, ex, ey);
                    }
                    else
                    {
                        cmd = new CmdManuallyIntegrateQualifierPeak(state.Context,
		                    rid.BatchId, rid.SampleId, tqrid.CompoundId, tqrid.QualifierId, sx, sy, ex, ey);
                    }
                }

                if (null != cmd)
                {
                    Object resObj = null;
                    state.ExecuteCommand(control, cmd, ref resObj);
                }
            }

			// The reset happens even when validation failed, so a release outside the trace
			// cancels the drag and the next HitTest starts clean.
			m_type = ManualIntegrationType.None;
			m_seriesIndex = -1;
			m_peakIndex = -1;
            
            Trace.WriteLineIf(ts.TraceInfo, "Finish - EndIntegration", CatFinish);
        }
 
        #endregion
        #endregion

    }
}
