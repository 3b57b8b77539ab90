/*
 * Exception that ComplianceService.AuditTrail throws when writing the audit log fails with an I/O
 * or access error; the original error is kept as the inner exception.
 */
using System;
using System.Runtime.Serialization;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance
{
    /// <summary>
    /// The audit trail could not be written.
    /// </summary>
    [Serializable]
    public class AuditTrailException : Exception
    {
        public AuditTrailException()
        {
        }

        public AuditTrailException(string message)
            : base(message)
        {
        }

        public AuditTrailException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Lets the serializer rebuild the exception from SerializationInfo, as a Serializable
        /// exception type needs.
        /// </summary>
        protected AuditTrailException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
