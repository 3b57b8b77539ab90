/*
 * Adds peak picking to the plot library's manual-integration mouse handler for quantitation
 * chromatograms. A plain left click, not a drag, on the area between an alternative peak's
 * baseline and its trace runs that peak's select command. Hovering such an area shows a pick-peak
 * cursor instead of the base cursor. OnStart and OnEnd keep the control's manual-integration mode
 * flag in step with the handler's active span.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Agilent.MassSpectrometry.CommandModel;
using Agilent.MassSpectrometry.DataAnalysis;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.ChromSpecData;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Properties;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils;
using Agilent.MassSpectrometry.EventManipulating;
using Agilent.MassSpectrometry.EventManipulating.Model;
using Agilent.MassSpectrometry.GUI.Plot;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    internal class ManualIntegrationEventManipulator : global::Agilent.MassSpectrometry.GUI.Plot.ManualIntegrationEventManipulator
    {
        QuantChromSpecControl m_control = null;
        /// <summary>
        /// Built on first hover over an alternative peak and then reused until Dispose releases it.
        /// </summary>
        Cursor m_pickPeakCursor = null;

        internal ManualIntegrationEventManipulator(EventContext context, IManualIntegration manualIntegration, QuantChromSpecControl control)
            : base(context, manualIntegration)
        {
            m_control = control;
        }

        /// <summary>
        /// The cursor is released only on the disposing path, and the base cleanup runs even if
        /// that release throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing)
                {
                    if (null != m_pickPeakCursor)
                    {
                        m_pickPeakCursor.Dispose();
                        m_pickPeakCursor = null;
                    }
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        #region Override methods

        public override void OnStart()
        {
            base.OnStart();
            m_control.InternalManualIntegrationMode = true;
        }

        public override void OnEnd()
        {
            base.OnEnd();
            m_control.InternalManualIntegrationMode = false;
        }

        public override void OnMouseUp(object sender, MouseEventArgs e)
        {
            // Dragging is read before the base handles the release, so the check below reflects
            // whether this press was a drag; drags are left to the base handling.
            bool dragging = Dragging;

            base.OnMouseUp(sender, e);

            // Hit testing uses the sender control, while the command is built from and run on the
            // control given at construction.
            if (!dragging && MouseButtons.Left == e.Button)
            {
                ChromSpecData.PeakId peakId = IsOnAlternatePeak(sender as QuantChromSpecControl, e.Location);
                if (null != peakId)
                {
                    AppCommandBase cmd = peakId.CreateSelectPeakCmd(m_control.DataNavigator.PresentationState);
                    if (null != cmd)
                    {
                        // The wait cursor covers the command run and is restored when the using
                        // block exits.
                        using (ShowWaitCursor cursor = new ShowWaitCursor(m_control))
                        {
                            Object resObj = null;
                            m_control.DataNavigator.PresentationState.ExecuteCommand(m_control, cmd, ref resObj);
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// The pick-peak cursor is created once from the embedded resource bytes; all other
        /// positions defer to the base cursor logic.
        /// </summary>
        protected override void SetControlCursor(PlotControl control, System.Drawing.Point point)
        {
            if (null != IsOnAlternatePeak(control as QuantChromSpecControl, point))
            {
                if (null == m_pickPeakCursor)
                {
                    using (MemoryStream stream = new MemoryStream( Resources.PickPeak))
                    {
                        m_pickPeakCursor = new Cursor(stream);
                    }
                }
                control.Cursor = m_pickPeakCursor;
            }
            else
            {
                base.SetControlCursor(control, point);
            }

        }

        #endregion

        #region Private methods

        /// <summary>
        /// Returns the ID of the alternative peak whose baseline-to-trace region contains the
        /// point, or null.
        /// </summary>
        private static ChromSpecData.PeakId IsOnAlternatePeak(QuantChromSpecControl control, System.Drawing.Point point)
        {
            QuantChromSpecControl qcsControl = control as QuantChromSpecControl;
            if (qcsControl.DataNavigator.PresentationState.Context.IsCommandRunning)
            {
                // The decision to show pick peak cursor is made by calling IsOnAlternatePeak.
                // In that method, the comparison is between current rt- the rt at which the 
                // PeakId was created, to find alternative peaks. 
                // If the delete peak command is running, then it leaves out the alternative peaks
                // and the comparison throws an exception. BUG#34097
                return null;
            }

            // Candidates require a pane under the point, and HitTest must report SetBaseLine. A
            // point on a baseline handle is therefore never treated as a peak pick.
            Pane pane = control.PaneFromPoint(point);
            if (null == pane) return null;

			int series, peakIndex;            
			double startX, startY, endX, endY;
			ManualIntegrationType type = ManualIntegration.HitTest(
                control, pane, point, out series, out peakIndex, out startX, out startY, out endX, out endY);

            if (ManualIntegrationType.SetBaseLine != type) return null;

            point = pane.ControlPointToPanePoint(point);
            double xx = 0, yy = 0;
            // The mouse position in data units (xx, yy) is compared against each peak's baseline
            // and the trace below.
            pane.PointToData(point, ref xx, ref yy);
            ChromSpecData.PlotData plotData = pane.PlotData as ChromSpecData.PlotData;
            if (null == plotData) return null;
            int p = -1;
            int q = -1;
            System.Drawing.Color color = Color.Empty;
            System.Drawing.Color borderColor = Color.Empty;

            // Alternative peaks are filled later than integrated peaks.
            for (series = plotData.Count - 1; 0 <= series; series--)
            {
                ChromSpecData.SeriesDataBase sdb = plotData[series];
                if (null == sdb) continue;
                if (!(sdb.RowId is TargetCompoundRowId) && !(sdb.RowId is TargetQualifierRowId)) continue;
                for (int index = sdb.PeakCount - 1; 0 <= index; index--)
                {
                    // Only alternative peaks are candidates; the first match in the reverse series
                    // and peak walk is returned.
                    if (!sdb.IsAlternativePeak(index)) continue;
                    if (!sdb.FillPeak(index, ref p, ref q, ref startX, ref startY, ref endX, ref endY, 
                            ref color, ref borderColor))
                    {
                        continue;
                    }

                    startX = ChromSpecData.PlotData.ConvertX(control, sdb, startX);
                    endX = ChromSpecData.PlotData.ConvertX(control, sdb, endX);
                    // Peaks whose converted baseline X range does not span the mouse X are
                    // skipped.
                    if (startX > xx || endX < xx) continue; // not in this base line range
                    int pp = ManualIntegration.FindNearestIndex(plotData, series, xx, 0, sdb.PointCount - 1);
                    if (0 > pp) continue;
                    double sx, sy;
                    sdb.GetPoint(pp, out sx, out sy);
                    try
                    {
                        // The first test says the mouse is above the baseline: for baseline
                        // (1,0)-(3,10) the slope is 5, and mouse (2,8) gives (8-0)/(2-1)=8, which
                        // is greater. The second says the mouse is below the trace sample nearest
                        // in X. Both must hold.
                        if ((endY - startY)/(endX - startX) < (yy - startY)/(xx - startX) && sy > yy)
                        {
                            // give out alternative peak id.
                            return sdb.GetPeakId(index);
                        }
                    }
                    catch(System.ArgumentException)
                    {
                        return null; // exception for large retention time, out of range
                    }
                }
            }

            return null;
        }

        #endregion
    }
}
