using System;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils
{
    /// <summary>
    /// An error of a user-interface operation to be shown to the user, e.g. one a worker of a progress
    /// dialog raised, carried to the window's thread as its inner exception.
    /// </summary>
    [Serializable]
    public class UIException : Exception
    {
        public UIException(string message)
            : base(message)
        {
        }

        public UIException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        protected UIException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }
    }
}
