#region using
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
#endregion

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.ComplianceConfiguration
{
    /// <summary>
    /// Title label with a gradient background.
    /// </summary>
	public sealed class TitleLabel : System.Windows.Forms.Label 
	{
		#region Attributes
		  private Color m_backColor2 = SystemColors.Control;
		#endregion
		#region Properties
		  /// <summary>
		  /// The second background color, used to color gradient.
		  /// </summary>
		  public Color BackColor2
		  {
		    get { return m_backColor2; }
		    set
		    {
		      m_backColor2 = value;
		      // Setting the color only stores it; invalidating forces a repaint so the gradient
		      // shows the new color at once.
		      Invalidate();
		    }
		  }
		#endregion
		#region Methods
		#region Overrides
		  protected override void OnPaintBackground(PaintEventArgs pevent)
		  {
		    // draw the background with the gradient
		    Color color1 = BackColor;
		    Color color2 = m_backColor2;
		    // The angle of 90 degrees runs the gradient top to bottom, from BackColor at the top
		    // to BackColor2 at the bottom.
		    using (Brush lgb = new LinearGradientBrush(ClientRectangle,
		      color1, color2, 90f))
		    {
		      pevent.Graphics.FillRectangle(lgb, ClientRectangle);
		    }
		  }
		#endregion
		#endregion
	}
}
