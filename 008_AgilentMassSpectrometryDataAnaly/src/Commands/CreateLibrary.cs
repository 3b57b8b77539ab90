using System;
using System.Windows.Forms;
using Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.DataAccess;
using Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.Utils;
using Agilent.MassSpectrometry.CommandModel;

namespace Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.Commands
{
    /// <summary>
    /// CreateLibrary.
    /// </summary>
    [CommandClass]
    public class CreateLibrary : CommandBase
    {
        #region Member Variables

        /// <summary>
        /// Stores the target path and format; the library is created only when Do runs.
        /// </summary>
        string m_path;
        MSLibraryFormat m_format;

        #endregion


        #region Constructors

        /// <summary>
        /// CreateLibrary
        /// </summary>
        /// <param name="context">AppContext.</param>
        /// <param name="path">library pathname.</param>
        /// <param name="format">library format.</param>
        public CreateLibrary(AppContext context, string path, MSLibraryFormat format)
            : base(context)
        {
            m_path = path;
            m_format = format;
        }

        #endregion


        #region Overrides

        /// <summary>
        /// Indicate whether this command modifies the library compounds/spectra or not.
        /// </summary>
        public override bool IsDirtyCommand
        {
            // Creating a library does not count as an edit of compounds or spectra, so it should
            // not mark the library as modified.
            get { return false; }
        }

        /// <summary>
        /// Indicate whether this is a reversible command or not.
        /// </summary>
        public override bool Reversible
        {
            // Not reversible, which keeps it off the undo stack; Undo throws if it is ever called.
            get { return false; }
        }

        /// <summary>
        /// The execute function for the CreateLibrary command.
        /// </summary>
        /// <returns>Failute reason.</returns>
        public override object Do()
        {
            // Any exception from CreateLibrary propagates to the caller; null signals success.
            Context.CreateLibrary(m_path, m_format);

            return null;
        }

        /// <summary>
        /// The un-do function for the CreateLibrary command.
        /// </summary>
        /// <returns>Failute reason.</returns>
        public override object Undo()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// The parameters of the command will be logged to file and displayed when the log is browsed.
        /// </summary>
        /// <returns></returns>
        public override object[] GetParameters()
        {
            return new object[]{
                m_path,
                m_format  
            };
        }

        #endregion
    }
}
