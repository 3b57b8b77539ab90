/*
 * Base class for this program's commands. It hands the Context to the command model as the command
 * history and exposes the same object again, typed, through the Context property.
 */
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.ReportFixedGraphics.Commands
{
    #region CommandBase
    public abstract class CommandBase : Agilent.MassSpectrometry.CommandModel.CommandBase
    {
        #region Construction, Destruction, Disposal
        protected CommandBase(Context context) : base((Agilent.MassSpectrometry.CommandModel.Model.ICommandHistory)context)
        { }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }
        #endregion

        #region ProfCommandBase Implementation
        public Context Context
        {
            // Reads the history held by the base class. The constructor only accepts a Context, so
            // the cast back is expected to succeed.
            get { return (Context)m_history; }
        }
        #endregion
    }
    #endregion
}
