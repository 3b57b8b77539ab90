/*
 * Holds the document being edited: a report data set of compounds and samples, a pending compound
 * row that is not yet in the table, and the file stream the document was opened from or saved to.
 * The grid hands this object to its command classes, and the four new-compound events tell
 * listeners when the pending row is started, committed, cancelled or has a column changed. Open
 * and SaveAs replace the held stream only after the read or write succeeds, and Save writes back
 * through the held stream, which stays open between saves. Opening, starting a new file and saving
 * all accept changes, so IsDirty reports only later edits or a pending compound.
 */
using Agilent.MassSpectrometry.CommandModel;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.ReportFixedGraphics.Properties;
using System;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Security;
using System.Text;
using System.Xml;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.ReportFixedGraphics
{
    public sealed class Context : CommandHistory
    {
        //###########################################################
        //#                                                         #
        //#                          Types                          #
        //#                                                         #
        //###########################################################

        #region Types

        private const string CatError = "[ERROR] Context";

        /// ==================================================================
        /// <summary>
        /// Event related to NewCompound
        /// </summary>
        /// ==================================================================
        private const string Evt_NewCompoundStart = "NewCompoundStart";

        /// ==================================================================
        /// <summary>
        /// Event related to NewCompound
        /// </summary>
        /// ==================================================================
        private const string Evt_NewCompoundCommit = "NewCompoundCommit";

        /// ==================================================================
        /// <summary>
        /// Event related to NewCompound
        /// </summary>
        /// ==================================================================
        private const string Evt_NewCompoundCancel = "NewCompoundCancel";

        /// ==================================================================
        /// <summary>
        /// Event related to NewCompound
        /// </summary>
        /// ==================================================================
        private const string Evt_NewCompoundColumnChanged = "NewCompoundColumnChanged";

        #endregion

        //###########################################################
        //#                                                         #
        //#                          Fields                         #
        //#                                                         #
        //###########################################################

        #region Fields

        private ReportFixedGraphicsDataSet m_dataset;

        /// <summary>
        /// The pending compound: a row created from the compound table but not added to it, so
        /// views of the table do not list it and saving does not write it until CommitNewCompound
        /// adds it. Null when nothing is pending.
        /// </summary>
        private ReportFixedGraphicsDataSet.CompoundRow m_newCompound;

        /// ==================================================================
        /// <summary>
        /// Store file stream open by the context
        /// </summary>
        /// ==================================================================
        private FileStream m_stream;

        /// <summary>
        /// Handlers of the four new-compound events, stored under the Evt_ names as keys; FireEvent
        /// looks them up there.
        /// </summary>
        private EventHandlerList m_events;

        #endregion

        //###########################################################
        //#                                                         #
        //#                       Constructors                      #
        //#                                                         #
        //###########################################################

        #region Ctor

        /// ------------------------------------------------------------------
        /// <summary>
        /// ctor
        /// </summary>
        /// ------------------------------------------------------------------
        public Context()
            : base(25)
        {
            // A context starts with an empty data set and no file, so File is null and Save throws
            // until Open or SaveAs has run.
            m_dataset = new ReportFixedGraphicsDataSet();
            m_events = new EventHandlerList();
        }

        #endregion

        //###########################################################
        //#                                                         #
        //#                          Overrides                      #
        //#                                                         #
        //###########################################################

        #region Overrides

        protected override void Dispose(bool disposing)
        {
            // The data set is disposed only when disposing, the stream is closed in either case,
            // and base.Dispose runs even if one of these throws.
            try
            {
                if (disposing && m_dataset != null)
                {
                    m_dataset.Dispose();
                    m_dataset = null;
                }

                if (m_stream != null)
                {
                    m_stream.Dispose();
                    m_stream = null;
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        #endregion

        //###########################################################
        //#                                                         #
        //#                          Public                         #
        //#                                                         #
        //###########################################################
        #region Public

        public ReportFixedGraphicsDataSet DataSet
        {
            get
            {
                return m_dataset;
            }
        }

        /// <summary>
        /// Null when no compound is pending; the grid shows this row just after the stored
        /// compounds.
        /// </summary>
        public ReportFixedGraphicsDataSet.CompoundRow NewCompound
        {
            get
            {
                return m_newCompound;
            }
        }

        /// <summary>
        /// Only one compound can be pending at a time. NewCompoundRow gives a detached row filled
        /// with the table's column defaults.
        /// </summary>
        public void StartNewCompound()
        {
            if (m_newCompound != null)
            {
                throw new InvalidOperationException("New compound already exists");
            }

            m_newCompound = m_dataset.Compound.NewCompoundRow();
            FireEvent(Evt_NewCompoundStart, EventArgs.Empty);
        }

        public void CommitNewCompound()
        {
            if (m_newCompound == null)
            {
                throw new InvalidOperationException("New compound does not exists");
            }

            // The field is cleared before the add, so the table's add events already see no
            // pending compound. For example, with 3 stored compounds and one pending the grid has
            // 5 rows; after the add the view holds 4 and the grid still has 5.
            ReportFixedGraphicsDataSet.CompoundRow row = m_newCompound;
            m_newCompound = null;
            try
            {
                m_dataset.Compound.AddCompoundRow(row);
            }
            catch (DataException)
            {
                // A row that the table refuses stays the pending compound, so its entries are kept.
                m_newCompound = row;
                throw;
            }

            FireEvent(Evt_NewCompoundCommit, EventArgs.Empty);
        }

        /// <summary>
        /// The pending row was never added to the table, so dropping the reference discards it
        /// together with its entries.
        /// </summary>
        public void CancelNewCompound()
        {
            if (m_newCompound == null)
            {
                throw new InvalidOperationException("New compound does not exists");
            }

            m_newCompound = null;
            FireEvent(Evt_NewCompoundCancel, EventArgs.Empty);
        }

        public void SetNewCompoundColumn(string name, object value)
        {
            if (m_newCompound == null)
            {
                throw new InvalidOperationException("New compound does not exists");
            }

            // The name column is matched case-insensitively. A null or empty name, or a name that
            // already exists in the table, is rejected with an AppException before the row is
            // touched. DBNull, the name of a new compound not yet named, comes back only from an undo.
            if (0 == string.Compare(name, m_dataset.Compound.CompoundNameColumn.ColumnName, true))
            {
                if (null == value || "".Equals(value))
                {
                    throw new AppException(Resources.Exp_CompoundNameCannotBeEmpty);
                }

                if (!(value is DBNull) && null != m_dataset.Compound.FindByCompoundName((string)value))
                {
                    throw new AppException(String.Format(CultureInfo.CurrentUICulture, Resources.Err_CompoundNameAlreadyExists, value));
                }
            }

            // Null is stored as DBNull, the DataRow form of an empty value; listeners receive the
            // row, the column and the value as passed in.
            m_newCompound[name] = value == null ? DBNull.Value : value;

            FireEvent(
                Evt_NewCompoundColumnChanged,
                new DataColumnChangeEventArgs(m_newCompound, m_dataset.Compound.Columns[name], value));
        }

        /// <summary>
        /// Updates a stored compound found by its name, which is the key of FindByCompoundName.
        /// Renaming is allowed; a name already taken, or a null name, fails in the row assignment
        /// as a DataException and is reported as an AppException.
        /// </summary>
        public void SetCompoundColumn(string compoundName, string name, object value)
        {
            ReportFixedGraphicsDataSet.CompoundRow row = m_dataset.Compound.FindByCompoundName(compoundName);
            if (row == null)
            {
                throw new AppException(String.Format(CultureInfo.CurrentUICulture, Resources.Exp_CompoundNotFound, compoundName));
            }

            // An empty name is refused as for a new compound.
            if ("".Equals(value) && 0 == string.Compare(name, m_dataset.Compound.CompoundNameColumn.ColumnName, true))
            {
                throw new AppException(Resources.Exp_CompoundNameCannotBeEmpty);
            }

            try
            {
                row[name] = value == null ? DBNull.Value : value;
            }
            catch (DataException ex)
            {
                Trace.WriteLineIf(ts.TraceError, ex, CatError);
                throw new AppException(ex.Message, ex);
            }
            catch (Exception ex)
            {
                Trace.WriteLineIf(ts.TraceError, ex, CatError);
                throw;
            }
        }

        /// <summary>
        /// A name that is not in the table is reported as an AppException, as in the other name
        /// lookups.
        /// </summary>
        public void RemoveCompound(string compoundName)
        {
            ReportFixedGraphicsDataSet.CompoundRow row = m_dataset.Compound.FindByCompoundName(compoundName);
            if (row == null)
            {
                throw new AppException(String.Format(CultureInfo.CurrentUICulture, Resources.Exp_CompoundNotFound, compoundName));
            }

            m_dataset.Compound.RemoveCompoundRow(row);
        }

        /// <summary>
        /// No name check comes first here; the table's own constraints apply when the row is added.
        /// </summary>
        public void NewSample(string sampleName)
        {
            ReportFixedGraphicsDataSet.SampleRow row = m_dataset.Sample.NewSampleRow();
            row.SampleName = sampleName;
            m_dataset.Sample.AddSampleRow(row);
        }

        public void RemoveSample(string sampleName)
        {
            ReportFixedGraphicsDataSet.SampleRow row = m_dataset.Sample.FindBySampleName(sampleName);
            if (row == null)
            {
                throw new AppException(String.Format(CultureInfo.CurrentUICulture, Resources.Exp_SampleNotFound, sampleName));
            }

            m_dataset.Sample.RemoveSampleRow(row);
        }

        public void SetSampleColumn(string sampleName, string name, object value)
        {
            ReportFixedGraphicsDataSet.SampleRow row = m_dataset.Sample.FindBySampleName(sampleName);

            if (row == null)
            {
                throw new AppException(String.Format(CultureInfo.CurrentUICulture, Resources.Exp_SampleNotFound, sampleName));
            }

            // Null is stored as DBNull, as in the compound setters.
            row[name] = value == null ? DBNull.Value : value;
        }

        /// <summary>
        /// Null until Open or SaveAs succeeds, and again after NewFile; otherwise FileStream.Name
        /// gives the file's absolute path.
        /// </summary>
        public string File
        {
            get
            {
                if (m_stream == null)
                {
                    return null;
                }

                return m_stream.Name;
            }
        }

        /// <summary>
        /// A pending compound counts as unsaved work even though it is not in the table.
        /// </summary>
        public bool IsDirty
        {
            get
            {
                return m_dataset.HasChanges() || null != m_newCompound;
            }
        }

        /// <summary>
        /// Closes and forgets the stream, while the data stays in memory.
        /// </summary>
        private void Close()
        {
            if (m_stream != null)
            {
                m_stream.Close();
                m_stream = null;
            }
        }

        /// <summary>
        /// Clearing and then accepting changes leaves an empty table with nothing pending in the
        /// data set, and File becomes null.
        /// </summary>
        public void NewFile()
        {
            m_dataset.Clear();

            if (m_stream != null)
            {
                m_stream.Dispose();
            }

            m_stream = null;

            m_dataset.AcceptChanges();
            // A new document starts with an empty undo history.
            this.Clear();
        }

        public void Open(string file, bool readOnly)
        {
            FileStream stream = null;

            try
            {
                // Unless the file is opened read-only, it is opened for reading and writing, so
                // that later Save calls can write through this same stream.
                stream = new FileStream(file, FileMode.Open, readOnly ? FileAccess.Read : FileAccess.ReadWrite);

                XmlReaderSettings settings = new XmlReaderSettings();
                // DTD processing is prohibited and no resolver is set, so reading the file does
                // not load external entities or documents.
                settings.DtdProcessing = DtdProcessing.Prohibit;
                settings.XmlResolver = null;
                // The file is read into a data set of its own, which then replaces the document.
                ReportFixedGraphicsDataSet dataset = new ReportFixedGraphicsDataSet();
                using (XmlReader reader = XmlReader.Create(stream, settings))
                {
                    dataset.ReadXml(reader);
                }
                // Clear followed by Merge replaces the content inside the existing data set.
                // Anything holding m_dataset or its tables, such as the grid's DataView, therefore
                // sees the new document. A file that fails to load leaves the current document as
                // it was.
                m_dataset.Clear();
                m_dataset.Merge(dataset);

                // The previous file is released only after the new one has loaded.
                if (m_stream != null)
                {
                    m_stream.Dispose();
                }

                m_stream = stream;

                // Accepting changes marks the loaded content as the saved state, so IsDirty is
                // false right after opening; the opened document starts with an empty undo history.
                m_dataset.AcceptChanges();
                this.Clear();
            }
            catch (ArgumentException ex)
            {
                Trace.WriteLineIf(ts.TraceError, ex, CatError);
                throw new AppException(ex.Message, ex);
            }
            catch (UnauthorizedAccessException ex)
            {
                Trace.WriteLineIf(ts.TraceError, ex, CatError);
                if (stream != null)
                {
                    stream.Dispose();
                }
                throw new AppException(ex.Message, ex);
            }
            catch (IOException ex)
            {
                Trace.WriteLineIf(ts.TraceError, ex, CatError);
                if (stream != null)
                {
                    stream.Dispose();
                }
                throw new AppException(ex.Message, ex);
            }
            catch (DataException ex)
            {
                Trace.WriteLineIf(ts.TraceError, ex, CatError);
                if (stream != null)
                {
                    stream.Dispose();
                }
                throw new AppException(ex.Message, ex);
            }
            catch (Exception ex)
            {
                Trace.WriteLineIf(ts.TraceError, ex, CatError);
                if (stream != null)
                {
                    stream.Dispose();
                }
                throw;
            }
        }

        /// <summary>
        /// A document that has never been opened or saved has no stream, so SaveAs must come first.
        /// </summary>
        public void Save()
        {
            if (m_stream == null)
            {
                throw new InvalidOperationException();
            }

            try
            {
                this.SaveTo(m_stream);
            }
            catch (NotSupportedException ex)
            {
                // A file opened read-only cannot be written.
                Trace.WriteLineIf(ts.TraceError, ex, CatError);
                throw new AppException(ex.Message, ex);
            }
            catch (IOException ex)
            {
                Trace.WriteLineIf(ts.TraceError, ex, CatError);
                throw new AppException(ex.Message, ex);
            }
            catch (UnauthorizedAccessException ex)
            {
                Trace.WriteLineIf(ts.TraceError, ex, CatError);
                throw new AppException(ex.Message, ex);
            }
            catch (DataException ex)
            {
                Trace.WriteLineIf(ts.TraceError, ex, CatError);
                throw new AppException(ex.Message, ex);
            }
            catch (Exception ex)
            {
                Trace.WriteLineIf(ts.TraceError, ex, CatError);
                throw;
            }
        }

        public void SaveAs(string path)
        {
            // Saving as the open file is saving it; opening it a second time would fail.
            if (m_stream != null && 0 == string.Compare(Path.GetFullPath(path), Path.GetFullPath(m_stream.Name), StringComparison.OrdinalIgnoreCase))
            {
                Save();
                return;
            }

            FileStream stream = null;

            try
            {
                // OpenOrCreate does not shorten an existing file; SaveTo sets the stream length to
                // the written size, so no old bytes remain.
                stream = new FileStream(path, FileMode.OpenOrCreate, FileAccess.Write);
                SaveTo(stream);

                // The old file is closed only after the write succeeded. On failure the new stream
                // is closed and the document stays tied to the old file.
                if (m_stream != null)
                {
                    m_stream.Close();
                }

                m_stream = stream;
            }
            catch (UnauthorizedAccessException ex)
            {
                Trace.WriteLineIf(ts.TraceError, ex, CatError);
                if (stream != null)
                {
                    stream.Dispose();
                }
                throw new AppException(ex.Message, ex);
            }
            catch (IOException ex)
            {
                Trace.WriteLineIf(ts.TraceError, ex, CatError);
                if (stream != null)
                {
                    stream.Dispose();
                }
                throw new AppException(ex.Message, ex);
            }
            catch (DataException ex)
            {
                Trace.WriteLineIf(ts.TraceError, ex, CatError);
                if (stream != null)
                {
                    stream.Dispose();
                }
                throw new AppException(ex.Message, ex);
            }
            catch (Exception ex)
            {
                Trace.WriteLineIf(ts.TraceError, ex, CatError);
                if (stream != null)
                {
                    stream.Dispose();
                }
                throw;
            }
        }

        private void SaveTo(Stream outstm)
        {
            // The dataset xml is written into a MemoryStream first and only
            // copied to the target stream after it was written successfully.

            using (MemoryStream memory = new MemoryStream())
            {
                using (XmlTextWriter writer = new XmlTextWriter(memory, Encoding.UTF8))
                {
                    // WriteXml writes only the rows in the tables, so the pending compound is not
                    // saved.
                    m_dataset.WriteXml(writer);
                    writer.Flush();

                    // Write to the stream

                    memory.Position = 0;

                    // The target gets exactly the size of the XML before it is written from the
                    // start. For example, a 5000-byte file saved with 3000 bytes of XML ends at
                    // 3000 bytes.
                    outstm.SetLength(memory.Length);
                    outstm.Position = 0;

                    Copy(memory, outstm);
                    outstm.Flush();

                    // Changes are accepted only after the copy and flush succeed, so a failed save
                    // leaves IsDirty true.
                    m_dataset.AcceptChanges();
                }
            }
        }

        /// <summary>
        /// Copies in 1024-byte chunks from the source's current position until Read returns 0 at
        /// its end.
        /// </summary>
        private static void Copy(Stream from, Stream to)
        {
            byte[] buffer = new byte[1024];
            int count;
            while (0 < (count = from.Read(buffer, 0, buffer.Length)))
            {
                to.Write(buffer, 0, count);
            }
        }

        /// <summary>
        /// The handlers of these events are kept in m_events under the Evt_ keys, not in delegate
        /// fields.
        /// </summary>
        public event EventHandler NewCompoundStart
        {
            add
            {
                m_events.AddHandler(Evt_NewCompoundStart, value);
            }
            remove
            {
                m_events.RemoveHandler(Evt_NewCompoundStart, value);
            }
        }

        public event EventHandler NewCompoundCommit
        {
            add
            {
                m_events.AddHandler(Evt_NewCompoundCommit, value);
            }
            remove
            {
                m_events.RemoveHandler(Evt_NewCompoundCommit, value);
            }
        }

        public event EventHandler NewCompoundCancel
        {
            add
            {
                m_events.AddHandler(Evt_NewCompoundCancel, value);
            }
            remove
            {
                m_events.RemoveHandler(Evt_NewCompoundCancel, value);
            }
        }

        public event DataColumnChangeEventHandler NewCompoundColumnChanged
        {
            add
            {
                m_events.AddHandler(Evt_NewCompoundColumnChanged, value);
            }
            remove
            {
                m_events.RemoveHandler(Evt_NewCompoundColumnChanged, value);
            }
        }

        #endregion

        //###########################################################
        //#                                                         #
        //#                          Private                        #
        //#                                                         #
        //###########################################################

        #region Private

        private void FireEvent(string evt, EventArgs e)
        {
            // DynamicInvoke calls every handler in the combined delegate with this and e whatever
            // its delegate type, which lets one method raise both the EventHandler and the
            // DataColumnChangeEventHandler events; an exception from a handler arrives wrapped in
            // TargetInvocationException.
            Delegate handlers = m_events[evt];
            if (handlers != null)
            {
                handlers.DynamicInvoke(new object[] { this, e });
            }
        }
		#endregion
    }
}
