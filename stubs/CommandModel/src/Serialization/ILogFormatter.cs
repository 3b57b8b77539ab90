// Stand-in for the outside command-model library (Agilent.MassSpectrometry.CommandModel.Serialization):
// the form in which a log listener writes commands.
using Agilent.MassSpectrometry.CommandModel.Model;

namespace Agilent.MassSpectrometry.CommandModel.Serialization
{
    public interface ILogFormatter
    {
        string FormatInvoke(ICommand cmd);
        string FormatUndo();
        string FormatRedo();
    }
}
