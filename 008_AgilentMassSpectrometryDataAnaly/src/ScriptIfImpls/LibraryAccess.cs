using System;

using Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.ScriptIf;

namespace Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.ScriptIfImpls
{
    /// <summary>
    /// Implementation of the ScriptIf.ILibraryAccess interface.
    /// </summary>
    /// <remarks>
    /// This class wraps a class that itself implements the ScriptIf.ILibraryAccess
    /// interface, so for right now it its methods it just call through to the
    /// corresponding methods in the wrapped class.
    /// </remarks>
    sealed public class LibraryAccess : MarshalByRefObject, ILibraryAccess
    {
        /// <summary>
        /// Cleared by Dispose; any member used after that will fail when it reaches the UI state.
        /// </summary>
        UIState m_uiState;

        // Note: Not a public interface. Meant to be used only within this assembly.
        internal LibraryAccess(UIState uiState) 
        {
            m_uiState = uiState;
        }          
        #region IDisposable Members
        public void Dispose()
        {
            this.m_uiState = null;
            GC.SuppressFinalize(this);
        }
        #endregion

        #region Private accessors
        /// <summary>
        /// Read on every call so that scripts see whichever library is currently open, or null when
        /// none is.
        /// </summary>
        private DataAccess.LibraryAccessBase _Access { get {return m_uiState._MainForm.UIContext.AppContext.LibraryAccess;}}
        #endregion

        #region ILibraryAccess Members
        /// <summary>
        /// With no library open this reports zero compounds instead of failing.
        /// </summary>
        int ILibraryAccess.CompoundCount
        {
            get
            {
                DataAccess.LibraryAccessBase la = _Access;
                if (la == null)
                    return 0;
                return la.CompoundCount;
            }
        }

        /// <summary>
        /// Returns -1 when no library is open, so callers must check for it before using the id.
        /// </summary>
        int ILibraryAccess.GetCompoundId(int index)
        {
            DataAccess.LibraryAccessBase la = _Access;
            if (la == null)
                return -1;
            return la.GetCompoundIdFromIndex(index);
        }

        /// <summary>
        /// Returns null when no library is open, which callers cannot tell apart from a property
        /// whose value is null.
        /// </summary>
        object ILibraryAccess.GetCompoundProperty(int compoundId, string name)
        {
            DataAccess.LibraryAccessBase la = _Access;
            if (la == null)
                return null;
            return la.GetCompoundProperty(compoundId, name);
        }

        /// <summary>
        /// Returns null rather than an empty array when no library is open.
        /// </summary>
        int[] ILibraryAccess.GetSpectrumIds(int compoundId)
        {
            DataAccess.LibraryAccessBase la = _Access;
            if (la == null)
                return null;
            return la.GetSpectrumIds(compoundId);
        }

        object ILibraryAccess.GetSpectrumProperty(int compoundId, int spectrumId, string name)
        {
            DataAccess.LibraryAccessBase la = _Access;
            if (la == null)
                return null;
            return la.GetSpectrumProperty(compoundId, spectrumId, name);
        }
        #endregion
    }   // class
}   // namespace
