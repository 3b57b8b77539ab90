/*
 * Wraps opening and saving a library as commands: each stores its constructor arguments, and Do
 * passes them to the matching method of the application context and returns null. None of the
 * three commands is a dirty command or reversible, so Undo throws NotSupportedException instead of
 * restoring anything. GetParameters returns the stored arguments in constructor order, without the
 * context.
 */
using System;
using Agilent.MassSpectrometry.CommandModel;

namespace Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.Commands
{
    #region Open Library

    /// <summary>
    /// Opens a library file, closing the library that is open.
    /// </summary>
    [CommandClass]
    public sealed class OpenLibrary : CommandBase
    {
        private string m_path;
        private MSLibraryFormat m_format;
        private bool m_readOnly;

        public OpenLibrary(AppContext context, string path, MSLibraryFormat format, bool readOnly)
            : base(context)
        {
            m_path = path;
            m_format = format;
            m_readOnly = readOnly;
        }

        /// <summary>
        /// Opening a library does not change its content.
        /// </summary>
        public override bool IsDirtyCommand
        {
            get { return false; }
        }

        /// <summary>
        /// False, matching Undo below, which throws rather than reopening whatever library was open
        /// before.
        /// </summary>
        public override bool Reversible
        {
            get { return false; }
        }

        public override object Do()
        {
            Context.OpenLibrary(m_path, m_format, m_readOnly);
            return null;
        }

        public override object Undo()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Same order as the constructor after the context: path, format, then the read-only flag.
        /// </summary>
        public override object[] GetParameters()
        {
            return new object[] { m_path, m_format, m_readOnly };
        }
    }

    #endregion

    #region Save Library

    /// <summary>
    /// Saves the open library to its file.
    /// </summary>
    [CommandClass]
    public sealed class SaveLibrary : CommandBase
    {
        public SaveLibrary(AppContext context)
            : base(context)
        {
        }

        /// <summary>
        /// False, as for OpenLibrary: the command writes the library out rather than editing it.
        /// </summary>
        public override bool IsDirtyCommand
        {
            get { return false; }
        }

        public override bool Reversible
        {
            get { return false; }
        }

        public override object Do()
        {
            Context.Save();
            return null;
        }

        public override object Undo()
        {
            throw new NotSupportedException();
        }

        public override object[] GetParameters()
        {
            // SaveLibrary takes no arguments besides the context, so its parameter list is empty,
            // not null.
            return new object[0];
        }
    }

    /// <summary>
    /// Saves the open library to another file, in the given format; that file becomes the open library.
    /// </summary>
    [CommandClass]
    public sealed class SaveLibraryAs : CommandBase
    {
        private string m_path;
        private MSLibraryFormat m_format;

        public SaveLibraryAs(AppContext context, string path, MSLibraryFormat format)
            : base(context)
        {
            m_path = path;
            m_format = format;
        }

        /// <summary>
        /// False, like SaveLibrary; writing to another file or format does not edit the library's
        /// entries.
        /// </summary>
        public override bool IsDirtyCommand
        {
            get { return false; }
        }

        public override bool Reversible
        {
            get { return false; }
        }

        public override object Do()
        {
            Context.SaveAs(m_path, m_format);
            return null;
        }

        public override object Undo()
        {
            throw new NotSupportedException();
        }

        public override object[] GetParameters()
        {
            // Path, then format, in constructor order.
            return new object[] { m_path, m_format };
        }
    }

    #endregion
}
