namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.ComplianceConfiguration
{
    /// <summary>
    /// State images of the check lists, in the order CommandSettingsControl adds them.
    /// </summary>
    internal enum ImageIndex
    {
        Checked = CommandSettingsControl.StateImage_Checked,
        Unchecked = CommandSettingsControl.StateImage_Unchecked,
        Partial = CommandSettingsControl.StateImage_Indeterminate
    }
}
