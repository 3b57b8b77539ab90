/*
 * Creates one spectrum under a compound inside the library lock, gives it an id above every
 * existing one, stamps its edit time and raises the spectrum-count event. Undo deletes that id,
 * and Redo adds it again.
 */
using System;
using System.Collections.Generic;
using Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.DataAccess;
using Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.Utils;
using Agilent.MassSpectrometry.CommandModel;

namespace Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.Commands {
    /// <summary>
    /// Adds an empty spectrum to a compound; its id is one past the compound's highest spectrum id.
    /// Returns the new spectrum id.
    /// </summary>
    [CommandClass]
    public sealed class NewSpectrum : CommandBase {

        private int m_compoundId;
        /// <summary>
        /// Set by Do and reused by Undo and Redo, so all three act on the same spectrum.
        /// </summary>
        private int m_spectrumId;

        [CommandEntry]
        public NewSpectrum(AppContext context, int compoundId): base(context) {
            m_compoundId = compoundId;
        }

        public int SpectrumId {
            get { return m_spectrumId; }
        }

        public override bool Reversible {
            get { return true; }
        }

        public override object Do() {
            AppContext context = this.Context;
            LibraryAccessBase provider = context.LibraryAccess;
            lock (context.LockObject) {
                int[] ids = provider.GetSpectrumIds(m_compoundId);
                // Starts at 1 and moves past each larger id, which gives the maximum plus one. Ids
                // {1, 4, 2} give 5, and a compound with no spectra gets 1. A gap such as 3 is not
                // filled.
                m_spectrumId = 1;
                for (int i = 0; i < ids.Length; i++) {
                    if (ids[i] >= m_spectrumId) {
                        m_spectrumId = ids[i] + 1;
                    }
                }
                Add(provider);
            }
            return m_spectrumId;
        }

        private void Add(LibraryAccessBase provider) {
            LibraryDataSet dataSet = Utilities.ReferenceDataSet;
            provider.NewSpectrum(m_compoundId, m_spectrumId);
            // The edit time is taken on each call, so a Redo stamps the time of the redo, not of
            // the first Do.
            provider.SetSpectrumProperty(m_compoundId, m_spectrumId, dataSet.Spectrum.LastEditDateTimeColumn.ColumnName, DateTime.Now);
            Context.OnSpectrumCountChanged(EventArgs.Empty);
        }

        public override object Undo() {
            AppContext context = this.Context;
            lock (context.LockObject) {
                context.LibraryAccess.DeleteSpectrum(m_compoundId, m_spectrumId);
                context.OnSpectrumCountChanged(EventArgs.Empty);
            }
            return null;
        }

        public override object Redo() {
            AppContext context = this.Context;
            lock (context.LockObject) {
                // Redo keeps the id chosen by Do instead of searching again.
                Add(context.LibraryAccess);
            }
            return m_spectrumId;
        }

        public override object[] GetParameters() {
            // Only the compound id is reported, because the spectrum id is an outcome of Do, not
            // an input.
            return new object[] { m_compoundId };
        }
    }
}
