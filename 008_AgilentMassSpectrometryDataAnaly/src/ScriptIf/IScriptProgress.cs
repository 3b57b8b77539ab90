/*
 * Progress reporting for running work: marquee or stepped bar values, a message text, and a
 * cancellation request flag.
 */
namespace Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.ScriptIf
{
    public interface IScriptProgress
    {
        bool Marquee { get; set; }

        int ProgressMaximum { get; set; }

        int ProgressStep { get; set; }

        int ProgressValue { get; set; }

        string Message { get; set; }

        bool CancellationPending { get; }

        void Cancel();
    }
}
