// Stand-in for the clipboard helper of the outside plot library (Agilent.MassSpectrometry.GUI.Plot).
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Agilent.MassSpectrometry.GUI.Plot
{
    public static class PlotUtils
    {
        /// <summary>
        /// Draws the panes, one under the other, into a bitmap, adds it to the data object as its image and puts
        /// the data object on the clipboard.
        /// </summary>
        public static void PutPaneImageOnClipboard(Pane[] panes, DataObject dataObject)
        {
            if (null == panes || 0 == panes.Length || null == dataObject)
            {
                return;
            }
            PlotControl control = panes[0].Control;
            Size paneSize = control.GetPaneSize();
            using (Bitmap bitmap = new Bitmap(Math.Max(1, paneSize.Width), Math.Max(1, paneSize.Height * panes.Length)))
            {
                using (Graphics g = Graphics.FromImage(bitmap))
                {
                    g.Clear(control.BackColor);
                    for (int i = 0; i < panes.Length; i++)
                    {
                        panes[i].Control.DrawPaneTo(g, panes[i], new Rectangle(0, i * paneSize.Height, paneSize.Width, paneSize.Height));
                    }
                }
                dataObject.SetImage(new Bitmap(bitmap));
            }
            Clipboard.SetDataObject(dataObject, true);
        }
    }
}
