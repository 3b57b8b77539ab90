/*
 * Reversible command that imports JCAMP files into the open library. Each file is parsed into a
 * temporary LibraryDataSet. Then, under the context lock, every compound in it is added under
 * fresh ids together with its spectra, copying column values through CompoundProperty and
 * SpectrumProperty objects that are kept for Redo. Spectrum peak data is normalized, the derived
 * peak values are recomputed, and every new compound and spectrum is stamped with one import time.
 * Do returns the new compound ids; Undo deletes those compounds and their spectra, and Redo
 * recreates them from the kept properties.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.DataAccess;
using Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.Utils;
using Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.Properties;
using Agilent.MassSpectrometry.CommandModel;

namespace Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.Commands
{
    /// <summary>
    /// ImportJCAMP.
    /// </summary>
    [CommandClass]
    public sealed class ImportJCAMP : CommandBase
    {
        #region Comments

        /// <summary>
        /// Category passed to Trace for every failure logged while reading a file.
        /// </summary>
        private const string CatError = "[ERROR] ImportJCAMP";

        #endregion


        #region Classes

        /// <summary>
        /// Record of one imported compound: its id and the property edits applied to it, kept so
        /// Redo can rebuild it after Undo.
        /// </summary>
        private class CompoundInfo
        {
            internal int Id;
            internal List<CompoundProperty> Properties;
            internal List<SpectrumInfo> Spectra;
        }

        /// <summary>
        /// Record of one imported spectrum and its property edits, stored under its compound's
        /// CompoundInfo.
        /// </summary>
        private class SpectrumInfo
        {
            internal int Id;
            internal List<SpectrumProperty> Properties;
        }

        #endregion


        #region Member Variables

        List<string> m_files;

        List<CompoundInfo> m_compounds;

        #endregion


        #region Constructor

        /// <summary>
        /// ImportJCAMP.
        /// </summary>
        /// <param name="context">AppContex.</param>
        /// <param name="files">files.</param>
        [CommandEntry()]
        public ImportJCAMP(AppContext context, string[] files)
            : base(context)
        {
            // The files array is copied into a new list; a null array makes this constructor
            // throw.
            m_files = new List<string>(files);
            m_compounds = new List<CompoundInfo>();
        }

        #endregion


        #region Overrides

        /// <summary>
        /// Disposes the component.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        /// <summary>
        /// Indiacte that the import command is reversible.
        /// </summary>
        public override bool Reversible
        {
            get { return true; }
        }

        /// <inheritdoc/>
        public override object Do()
        {
            // Ids of every compound created, across all files, in creation order; returned as the
            // command's result.
            List<int> compoundIds = new List<int>();
            DateTime dt = DateTime.Now;

            try
            {
                for (int i = 0; i < m_files.Count; i++)
                {
                    // Files are imported one at a time, and a failure stops the loop, leaving
                    // earlier files' compounds both in the library and in m_compounds.
                    Import(m_files[i], compoundIds, dt);
                }
            }
            finally
            {
                // The count events are raised in finally so listeners are notified even when an
                // import throws part way through.
                Context.OnCompoundCountChanged(System.EventArgs.Empty);
                Context.OnSpectrumCountChanged(System.EventArgs.Empty);
            }

            return compoundIds.ToArray();
        }

        /// <summary>
        /// Imports.
        /// </summary>
        /// <param name="file">file to import.</param>
        /// <param name="compoundIds">compound Ids.</param>
        /// <param name="dt">dt.</param>
        private void Import(string file, List<int> compoundIds, DateTime dt)
        {
            // A fresh data set per file holds only that file's parsed contents and is disposed
            // after its rows are copied into the library.
            using (LibraryDataSet ds = new LibraryDataSet())
            {
                LibraryDataSet.LibraryRow libraryRow = ds.Library.NewLibraryRow();
                libraryRow.LibraryID = 0;
                ds.Library.AddLibraryRow(libraryRow);

                LibraryDataSetJCAMPReader reader = new LibraryDataSetJCAMPReader(ds, 0);
                try
                {
                    using (FileStream fs = new FileStream(file, FileMode.Open, FileAccess.Read))
                    {
                        // A malformed file surfaces as an ArgumentException and is reported as a
                        // CommandException with a generic message.
                        try
                        {
                            reader.ReadJCAMP(fs);
                        }
                        catch (ArgumentException ex)
                        {
                            Trace.WriteLineIf(ts.TraceError, ex, CatError);
                            throw new CommandException(Resources.Err_CannotReadJcampFile);
                        }
                    }
                }
                catch (IOException ioe)
                {
                    // Open and read failures become CommandExceptions carrying the system message;
                    // any other exception, including the CommandException thrown above, is traced
                    // and rethrown unchanged.
                    Trace.WriteLineIf(ts.TraceError, ioe, CatError);
                    throw new CommandException(ioe.Message, ioe);
                }
                catch (UnauthorizedAccessException uae)
                {
                    Trace.WriteLineIf(ts.TraceError, uae, CatError);
                    throw new CommandException(uae.Message, uae);
                }
                catch (Exception ex)
                {
                    Trace.WriteLineIf(ts.TraceError, ex, CatError);
                    throw;
                }

                // Parsing happens outside the lock; only the copy into the shared library holds
                // it.
                lock (Context.LockObject)
                {
                    Import(ds, compoundIds, dt);
                }
            }
        }

        /// <summary>
        /// Imports.
        /// </summary>
        /// <param name="ds">library data set.</param>
        /// <param name="compoundIds">compound Ids.</param>
        /// <param name="dt">dt.</param>
        private void Import(LibraryDataSet ds, List<int> compoundIds, DateTime dt)
        {
            AppContext context = Context;
            LibraryAccessBase ldA = context.LibraryAccess;

            // Ids are assigned consecutively from the first free id, one per parsed compound, and
            // the parsed compound ids are not kept. Example: if the next free id is 120 and the
            // file has three compounds, they become 120, 121 and 122.
            int compoundId = ldA.FindNextNewCompoundId();

            for (int cIndex = 0; cIndex < ds.Compound.Count; cIndex++)
            {
                LibraryDataSet.CompoundRow compoundRow = ds.Compound[cIndex];

                ldA.NewCompound(compoundId, -1);
                compoundIds.Add(compoundId);
                CompoundInfo ci = new CompoundInfo();
                ci.Id = compoundId;
                ci.Properties = new List<CompoundProperty>();
                ci.Spectra = new List<SpectrumInfo>();
                m_compounds.Add(ci);

                foreach (DataColumn col in ds.Compound.Columns)
                {
                    // The id columns come from the new compound id, and the last-edit column is
                    // replaced by the import time below.
                    if (!object.ReferenceEquals(col, ds.Compound.LibraryIDColumn) &&
                        !object.ReferenceEquals(col, ds.Compound.CompoundIDColumn) &&
                        !object.ReferenceEquals(col, ds.Compound.LastEditDateTimeColumn))
                    {
                        CompoundProperty cp = new CompoundProperty(compoundId, col.ColumnName, compoundRow[col]);
                        // Each value is written at once and the edit is kept; Do also records the
                        // prior value, although Undo here deletes rather than reverting.
                        cp.Do(ldA);
                        ci.Properties.Add(cp);
                    }
                }
                // The import time dt is shared by all files in one Do.
                CompoundProperty lastEditProp = new CompoundProperty(compoundId, ds.Compound.LastEditDateTimeColumn.ColumnName, dt);
                lastEditProp.Do(ldA);
                ci.Properties.Add(lastEditProp);

                foreach (LibraryDataSet.SpectrumRow spectrumRow in compoundRow.GetSpectrumRows())
                {
                    // Spectrum ids are kept from the file, unlike compound ids.
                    int spectrumId = spectrumRow.SpectrumID;

                    // NewSpectrum creates the row under the new compound id before any of its
                    // properties are set.
                    ldA.NewSpectrum(compoundId, spectrumId);
                    SpectrumInfo si = new SpectrumInfo();
                    si.Id = spectrumId;
                    si.Properties = new List<SpectrumProperty>();
                    ci.Spectra.Add(si);

                    foreach (DataColumn col in ds.Spectrum.Columns)
                    {
                        // all but the id, derived, m/z signature and last edit columns
                        if (!Utilities.IsSpectrumIdColumn(col.ColumnName) &&
                            !Utilities.IsSpectrumDerivedColumn(col.ColumnName) &&
                            !Utilities.IsSpectrumMzSignatureColumn(col.ColumnName) &&
                            ds.Spectrum.LastEditDateTimeColumn.ColumnName != col.ColumnName)
                        {
                            SpectrumProperty sp = new SpectrumProperty(
                                compoundId,
                                spectrumId,
                                col.ColumnName,
                                spectrumRow[col]);

                            sp.Do(ldA);

                            si.Properties.Add(sp);
                        }
                    }
                    // The peak-derived values and the m/z signature are computed from the imported peaks,
                    // and the abundances normalized, as SetSpectrumProperty does for edited peaks.
                    MzAbundanceValuesHelper helper = new MzAbundanceValuesHelper(
                        spectrumRow.IsMzValuesNull() ? null : spectrumRow.MzValues,
                        spectrumRow.IsAbundanceValuesNull() ? null : spectrumRow.AbundanceValues);
                    // Normalize rescales the abundances so the base peak is 9999. It clears both
                    // arrays when either is missing or their lengths differ, and in that case the
                    // derived values below are null, with zero peaks.
                    helper.Normalize();
                    // Flat list of column and value pairs, walked two at a time, so entry d is a
                    // column and d + 1 is its value; it must stay even in length.
                    object[] derived = {
                        ds.Spectrum.AbundanceValuesColumn, (null != helper.AbundanceValues) ? SpectrumUtils.DoubleArrayToBase64(helper.AbundanceValues) : null,
                        ds.Spectrum.NumberOfPeaksColumn, helper.NumberOfPeaks,
                        ds.Spectrum.BasePeakAbundanceColumn, helper.BasePeakAbundance,
                        ds.Spectrum.BasePeakMZColumn, helper.BasePeakMz,
                        ds.Spectrum.LowestMzColumn, helper.LowestMz,
                        ds.Spectrum.HighestMzColumn, helper.HighestMz,
                        ds.Spectrum.MzSignatureBinWidthColumn, helper.MzSignatureBinWidth,
                        ds.Spectrum.MzSignatureColumn, helper.MzSignature };
                    for (int d = 0; d < derived.Length; d += 2)
                    {
                        SpectrumProperty sp = new SpectrumProperty(compoundId, spectrumId, ((DataColumn)derived[d]).ColumnName, derived[d + 1]);
                        sp.Do(ldA);
                        si.Properties.Add(sp);
                    }
                    // Keep track of the last edit date time property.
                    SpectrumProperty spectrumLastEditProp = new SpectrumProperty(compoundId, spectrumId, ds.Spectrum.LastEditDateTimeColumn.ColumnName, dt);
                    spectrumLastEditProp.Do(ldA);
                    si.Properties.Add(spectrumLastEditProp);
                }

                compoundId++;
            }
        }

        /// <inheritdoc/>
        public override object Undo()
        {
            AppContext context = Context;
            LibraryAccessBase ldA = context.LibraryAccess;

            lock (context.LockObject)
            {
                for (int i = 0; i < m_compounds.Count; i++)
                {
                    CompoundInfo ci = m_compounds[i];

                    int compoundId = ci.Id;

                    // Deletes whatever spectra the library now holds for each imported compound,
                    // not just the recorded ones.
                    int[] spectrumIds = ldA.GetSpectrumIds(compoundId);
                    if (spectrumIds != null)
                    {
                        for (int j = 0; j < spectrumIds.Length; j++)
                        {
                            ldA.DeleteSpectrum(compoundId, spectrumIds[j]);
                        }
                    }

                    // The compound is deleted only after its spectra.
                    ldA.DeleteCompound(compoundId);
                }
            }

            // Events are raised after the lock is released, unlike Delete, which raises them
            // inside it.
            context.OnCompoundCountChanged(System.EventArgs.Empty);
            context.OnSpectrumCountChanged(System.EventArgs.Empty);

            return null;
        }

        /// <inheritdoc/>
        public override object Redo()
        {
            AppContext context = Context;
            LibraryDataSet cDs = Utilities.ReferenceDataSet;
            LibraryAccessBase ldA = context.LibraryAccess;

            // Redo stamps a new time rather than the original import time; the saved last-edit
            // edits are still replayed by Do and then overwritten.
            DateTime dt = DateTime.Now;
            lock (context.LockObject)
            {
                for (int i = 0; i < m_compounds.Count; i++)
                {
                    CompoundInfo ci = m_compounds[i];
                    int compoundId = ci.Id;

                    ldA.NewCompound(compoundId, -1);

                    for (int j = 0; j < ci.Properties.Count; j++)
                    {
                        // Do is used instead of Redo, so each edit reads and overwrites its saved
                        // prior value again.
                        ci.Properties[j].Do(ldA);
                    }

                    // Reset the last edit date time property
                    ldA.SetCompoundProperty(compoundId, cDs.Compound.LastEditDateTimeColumn.ColumnName, dt);

                    for (int j = 0; j < ci.Spectra.Count; j++)
                    {
                        SpectrumInfo si = ci.Spectra[j];

                        ldA.NewSpectrum(ci.Id, si.Id);
                        for (int k = 0; k < si.Properties.Count; k++)
                        {
                            si.Properties[k].Do(ldA);
                        }

                        // Reset the last edit date time property
                        ldA.SetSpectrumProperty(compoundId, si.Id, cDs.Spectrum.LastEditDateTimeColumn.ColumnName, dt);
                    }
                }
            }

            context.OnCompoundCountChanged(System.EventArgs.Empty);
            context.OnSpectrumCountChanged(System.EventArgs.Empty);

            return null;
        }

        /// <summary>
        /// The parameters of the command will be logged to file and displayed when the log is browsed.
        /// </summary>
        /// <returns></returns>
        public override object[] GetParameters()
        {
            // Only the file names are logged, not the ids created.
            return new object[] { 
                m_files.ToArray() 
            };
        }

        #endregion
    }
}
