/*
 * Exposes a WinForms StatusStrip's visibility through IStatusBar by reading and writing the
 * strip's Visible property directly.
 */
using System.Windows.Forms;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIScriptIF;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIScriptIFImpls
{
    /// <summary>The status bar of the main window.</summary>
    public sealed class StatusBar : IStatusBar
    {
        private readonly StatusStrip m_strip;

        public StatusBar(StatusStrip strip)
        {
            m_strip = strip;
        }

        /// <summary>
        /// Nothing is cached, so the strip's own state answers every read.
        /// </summary>
        public bool Visible
        {
            get { return m_strip.Visible; }
            set { m_strip.Visible = value; }
        }
    }
}
