/*
 * Defines a view that carries a settable Context, exposes a Windows Forms control, and can be
 * updated with a DataType and string key.
 */
using System.Windows.Forms;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.ComplianceConfiguration
{
  /// <summary>
  /// Map view interface.
  /// </summary>
  internal interface IMapView
  {
    #region Properties
    Context Context { get; set; }
    Control Control { get; }
    #endregion
    #region Methods
    void Update(DataType type, string key);
    #endregion
  }
}
