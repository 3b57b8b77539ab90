namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance
{
    using System;

    /// <summary>
    /// A light Compliance-like interface to support all use cases of Compliance using the main libs BaseCommon, Quantitation, AcquisitionMethod, and QuantUtils
    /// </summary>
    public interface IComplianceLight
    {
        string User { get; }
        bool HasPermission(IComplianceLightCommand command);
        void DemandPermission(IComplianceLightCommand command);
        void AuditTrail(IComplianceLightCommand command, Exception exception);
    }

    /// <summary>
    /// The compliance layer sees a command only through its name and action string. It checks
    /// permissions and writes the audit trail per command.
    /// </summary>
    public interface IComplianceLightCommand
    {
        string Name { get; }
        string ActionString { get; }
    }
}
