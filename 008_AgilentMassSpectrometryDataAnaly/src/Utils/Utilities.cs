/*
 * Static helpers for the editor: finding handleable exceptions in an inner-exception chain,
 * showing message boxes on the owner's thread, running commands synchronously or through a
 * delegate's BeginInvoke with error reporting, expanding path placeholders, scaling arrays,
 * classifying spectrum columns, resolving header text, and filling compound and spectrum rows from
 * a compressed library entry. A static LibraryDataSet serves as the schema the column checks read
 * names from; CleanReferenceDataSet disposes and nulls it, so those checks need it not yet
 * cleaned. WaitCursor shows a busy cursor for the span of a using block.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Globalization;
using System.Resources;
using System.Windows.Forms;
using Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.Commands;
using Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.Configurations;
using Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.DataAccess;
using Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.Properties;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.ConfigurationCore;

namespace Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.Utils
{
    public sealed class Utilities
    {
        /// <summary>
        /// Category passed to Trace.WriteLineIf for every error logged in this class.
        /// </summary>
        private const string CatError = "[ERROR] Utilities";
        private const string CatWarning = "[WARNING] Utilities";

        /// <summary>
        /// Private so the class cannot be instantiated; every member is static.
        /// </summary>
        private Utilities() { }

        /// <summary>
        /// Whether errors are traced (the LibraryEdit trace switch).
        /// </summary>
        internal static bool TraceError { get { return ts.TraceError; } }

        /// <summary>
        /// Returns the shared data set whose Spectrum table supplies column names to the
        /// IsSpectrum…Column checks; null once CleanReferenceDataSet has run.
        /// </summary>
        internal static LibraryDataSet ReferenceDataSet { get { return s_dataset; } }

        /// <summary>
        /// Disposes the shared data set and drops the reference; a repeated call skips Dispose
        /// through the null check. Nothing in this class recreates it, so the IsSpectrum…Column
        /// methods must not run afterwards.
        /// </summary>
        internal static void CleanReferenceDataSet()
        {
            if (null != s_dataset)
            {
                s_dataset.Dispose();
            }
            s_dataset = null;
        }

        #region exception

        /// <summary>
        /// Walks ex and then its InnerException chain, returning the first exception whose type
        /// equals or derives from any listed type; list order matters only within one level.
        /// Returns null when list or ex is null or nothing matches. Example: a wrapper exception
        /// holding a CommandException, searched with CommandException, returns the inner one.
        /// </summary>
        public static Exception FindException(Exception ex, params Type[] list)
        {
            if (null == list)
            {
                return null;
            }

            while (ex != null)
            {
                for (int i = 0; i < list.Length; i++)
                {
                    Type type = ex.GetType();
                    if (type == list[i] || type.IsSubclassOf(list[i]))
                    {
                        return ex;
                    }
                }
                ex = ex.InnerException;
            }
            return null;
        }

        /// <summary>
        /// Handleable means a LibraryEditException or CommandException, or a subclass of either,
        /// anywhere in the inner chain; returns that exception or null.
        /// </summary>
        public static Exception FindHandlableException(Exception ex)
        {
            return FindException(ex,
                typeof(LibraryEditException),
                typeof(Commands.CommandException));
        }

        public static bool IsHandlableException(Exception ex)
        {
            return null != FindHandlableException(ex);
        }

        /// <summary>
        /// Uses the application name when caption is null or empty, and adds right-to-left reading
        /// and alignment when the current UI culture is right-to-left, otherwise passes no options
        /// (0). The first button is the default.
        /// </summary>
        public static DialogResult ShowMessage(IWin32Window parent, string message, string caption,
            MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            if (string.IsNullOrEmpty(caption))
            {
                caption = Properties.Resources.ApplicationName;
            }
            DialogResult ret = MessageBox.Show(parent, message, caption, buttons, icon,
                MessageBoxDefaultButton.Button1, CultureInfo.CurrentUICulture.TextInfo.IsRightToLeft ? MessageBoxOptions.RtlReading | MessageBoxOptions.RightAlign : 0);

            return ret;
        }

        /// <summary>
        /// Shows ex.Message as an OK warning owned by parent. When parent implements
        /// ISynchronizeInvoke and the caller is on another thread, the box is shown through Invoke
        /// on the owner's thread; otherwise, including a null parent, it runs directly. A null ex
        /// throws.
        /// </summary>
        public static void ShowExceptionMessage(IWin32Window parent, Exception ex)
        {
            if (null == ex)
            {
                throw new ArgumentNullException("ex");
            }

            // The sender and event arguments are ignored; the handler only wraps the call so it
            // can be passed to Invoke.
            EventHandler ehandler = (sender, e) =>
             ShowMessage(parent, ex.Message, null, MessageBoxButtons.OK, MessageBoxIcon.Warning);

            ISynchronizeInvoke sync = parent as ISynchronizeInvoke;
            if (null != sync && sync.InvokeRequired)
            {
                // Invoke blocks until the box is dismissed on the owner's thread.
                sync.Invoke(ehandler, new object[] { null, null });
                return;
            }

            ehandler(null, null);
        }
        #endregion

        #region command

        /// <summary>
        /// Runs the command on the calling thread. Returns true with the result in ret; for a
        /// LibraryEditException or CommandException it traces, shows the message and returns false
        /// with ret null; any other exception is traced and rethrown. Matching is by the caught
        /// type, so a handleable exception wrapped inside another type is rethrown here, whereas
        /// the asynchronous path searches the inner chain.
        /// </summary>
        internal static bool ExecuteCommand(IWin32Window parent, CommandBase command, out object ret)
        {
            // Assigned first so ret is null on every path that returns false.
            ret = null;
            try
            {
                ret = command.Execute();
                return true;
            }
            catch (LibraryEditException ex)
            {
                Trace.WriteLineIf(Definitions.TraceError, ex, CatError);
                ShowExceptionMessage(parent, ex);
            }
            catch (Commands.CommandException ex)
            {
                Trace.WriteLineIf(Definitions.TraceError, ex, CatError);
                ShowExceptionMessage(parent, ex);
            }
            catch (Exception ex)
            {
                Trace.WriteLineIf(Definitions.TraceError, ex, CatError);
                throw;
            }
            return false;
        }

        /// <summary>
        /// Starts command.Execute through the delegate's BeginInvoke and returns at once; the
        /// command's result is discarded. The callback calls EndInvoke to observe the outcome,
        /// traces any exception, and when showExpMsg is set and a CommandException or
        /// LibraryEditException appears anywhere in the inner chain, shows it through
        /// ShowExceptionMessage, which moves to parent's thread. Other exceptions, or any exception
        /// when showExpMsg is false, are rethrown on the callback thread.
        /// </summary>
        internal static void _ExecuteCommand(IWin32Window parent, CommandBase command, bool showExpMsg)
        {
            EventHandler handler = (sender, e) => command.Execute();

            AsyncCallback callback = new AsyncCallback(ar =>
                  {
                      try
                      {
                          // EndInvoke rethrows whatever Execute threw, so this is where the
                          // command's failure becomes visible.
                          handler.EndInvoke(ar);
                      }
                      catch (Exception ex)
                      {
                          Trace.WriteLineIf(Definitions.TraceError, ex, CatError);
                          if (showExpMsg)
                          {
                              // Searching the inner chain lets a handleable exception wrapped in
                              // another type still reach the user as a message.
                              if (null != FindException(ex, typeof(Commands.CommandException), typeof(LibraryEditException)))
                              {
                                  ShowExceptionMessage(parent, ex);
                                  return;
                              }
                          }
                          throw;
                      }
                  });

            // No state object is passed; the callback reaches parent, command and showExpMsg
            // through the closure.
            handler.BeginInvoke(null, null, callback, null);
        }

        /// <summary>
        /// Asynchronous run that always shows handleable errors; the caller gets no result and no
        /// completion signal.
        /// </summary>
        internal static void ExecuteCommand(IWin32Window parent, CommandBase command)
        {
            _ExecuteCommand(parent, command, true);
        }
        #endregion

        /// <summary>
        /// Expands placeholders with case-sensitive replacement: $(MassHunter) becomes the customer
        /// home path from CoreUtilities, and $(time) becomes a local timestamp of four-digit year,
        /// two-digit month and day, an underscore, two-digit hour, minute and second, an
        /// underscore, then milliseconds unpadded, so 42 ms ends in _42 rather than _042. Null or
        /// empty input is returned unchanged.
        /// </summary>
        internal static string GetFullPathName(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return path;
            }

            path = path.Replace("$(MassHunter)", CoreUtilities.GetCustomerHomePath());
            // Read once so every part of the timestamp comes from the same instant.
            DateTime now = DateTime.Now;
            path = path.Replace("$(time)",
                string.Format(CultureInfo.InvariantCulture, "{0:0000}{1:00}{2:00}_{3:00}{4:00}{5:00}_{6}",
                now.Year, now.Month, now.Day,
                now.Hour, now.Minute, now.Second, now.Millisecond));

            return path;
        }

        /// <summary>
        /// Case-insensitive test that path ends with a dot plus the XML extension from Definitions;
        /// null or empty gives false.
        /// </summary>
        internal static bool IsXmlFileName(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return false;
            }
            bool ret = path.EndsWith("." + Definitions.XmlFileExtension, StringComparison.OrdinalIgnoreCase);
            return ret;
        }

        /// <summary>
        /// Same test as IsXmlFileName, using the binary extension.
        /// </summary>
        internal static bool IsBinaryFileName(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return false;
            }
            bool ret = path.EndsWith("." + Definitions.BinaryFileExtension, StringComparison.OrdinalIgnoreCase);
            return ret;
        }

        /// <summary>
        /// Scales values in place so the largest element becomes value, multiplying each by
        /// value/max. Example: {2, 5, 10} with value 100 becomes {20, 50, 100}. Null, empty, or a
        /// maximum of exactly 0 leave the array untouched.
        /// </summary>
        internal static void NormalizeValues(double[] values, double value)
        {
            if (null == values || 0 == values.Length)
            {
                return;
            }
            double max = values[0];
            for (int i = 1; i < values.Length; i++)
            {
                if (max < values[i])
                {
                    max = values[i];
                }
            }
            // Guards the division; an all-zero array stays zero.
            if (0 == max)
            {
                return;
            }

            for (int i = 0; i < values.Length; i++)
            {
                values[i] = values[i] * value / max;
            }
        }

        /// <summary>
        /// Matches by column name against the shared schema's Spectrum table: the library, compound
        /// and spectrum id columns.
        /// </summary>
        internal static bool IsSpectrumIdColumn(string name)
        {
            LibraryDataSet.SpectrumDataTable spectrum = s_dataset.Spectrum;
            return spectrum.LibraryIDColumn.ColumnName == name
                || spectrum.CompoundIDColumn.ColumnName == name
                || spectrum.SpectrumIDColumn.ColumnName == name;
        }

        /// <summary>
        /// True only for the five named columns: number of peaks, base peak abundance and m/z,
        /// lowest and highest m/z.
        /// </summary>
        internal static bool IsSpectrumDerivedColumn(string name)
        {
            LibraryDataSet.SpectrumDataTable spectrum = s_dataset.Spectrum;
            return spectrum.NumberOfPeaksColumn.ColumnName == name
                || spectrum.BasePeakAbundanceColumn.ColumnName == name
                || spectrum.BasePeakMZColumn.ColumnName == name
                || spectrum.LowestMzColumn.ColumnName == name
                || spectrum.HighestMzColumn.ColumnName == name;
        }

        /// <summary>
        /// True for the m/z signature column and its bin width column; CompressedEntryToDataRows
        /// does not copy these from the library but recomputes the signature.
        /// </summary>
        internal static bool IsSpectrumMzSignatureColumn(string name)
        {
            LibraryDataSet.SpectrumDataTable spectrum = s_dataset.Spectrum;
            return spectrum.MzSignatureBinWidthColumn.ColumnName == name
                || spectrum.MzSignatureColumn.ColumnName == name;
        }

        /// <summary>
        /// Resolves a caption in priority order: a non-empty entry in UISettings.HeaderTexts keyed
        /// by column name, then the resource string Column_&lt;name&gt;_Caption, then the column
        /// name itself. Example: a column with neither setting nor resource shows its own name.
        /// </summary>
        internal static string GetColumnHeaderText(string columnName)
        {
            UISettings setting = UISettings.Instance;
            KeyValueCollection collection = setting.HeaderTexts;
            string text = collection.GetValue(columnName, null) as string;
            if (string.IsNullOrEmpty(text))
            {
                ResourceManager rm = Resources.ResourceManager;
                string key = string.Format(CultureInfo.InvariantCulture, "Column_{0}_Caption", columnName);
                text = rm.GetString(key);
            }
            if (string.IsNullOrEmpty(text))
            {
                text = columnName;
            }
            return text;
        }

        /// <summary>
        /// Fills existing compound and spectrum rows from entry index of library, reading each
        /// column by name through a CompressLibraryAccess. Id columns are skipped so the rows keep
        /// their keys. Only spectrum id 1 of the entry is read. Afterwards the m/z and abundance
        /// text is decoded and the m/z signature recomputed, or set null when either array is
        /// missing; the bin width column is not written.
        /// </summary>
        public static void CompressedEntryToDataRows(MSLibrary library, int index, DataRow compound, LibraryDataSet.SpectrumRow spectrum)
        {
            if (null == library)
            {
                throw new ArgumentNullException("library");
            }
            if (null == compound)
            {
                throw new ArgumentNullException("compound");
            }
            if (null == spectrum)
            {
                throw new ArgumentNullException("spectrum");
            }

            object data = new object();

            using (var access = new CompressLibraryAccess(library, data))
            {
                access.AutoClose = false;

                if (null != compound)
                {
                    // Columns come from the row's own data set, not the shared reference one, so
                    // the row's schema decides what is copied.
                    LibraryDataSet dataSet = (LibraryDataSet)compound.Table.DataSet;
                    foreach (DataColumn column in dataSet.Compound.Columns)
                    {
                        if (!object.ReferenceEquals(dataSet.Compound.LibraryIDColumn, column) && !object.ReferenceEquals(dataSet.Compound.CompoundIDColumn, column))
                        {
                            object obj = access.GetCompoundProperty(index, column.ColumnName);
                            // DBNull stands in for a missing value only where the column allows
                            // nulls.
                            if (null == obj && column.AllowDBNull)
                            {
                                obj = DBNull.Value;
                            }
                            compound[column] = obj;
                        }
                    }
                }
                if (null != spectrum)
                {
                    LibraryDataSet dataSet = (LibraryDataSet)spectrum.Table.DataSet;
                    foreach (DataColumn column in dataSet.Spectrum.Columns)
                    {
                        if (!object.ReferenceEquals(dataSet.Spectrum.LibraryIDColumn, column)
                            && !object.ReferenceEquals(dataSet.Spectrum.CompoundIDColumn, column)
                            && !object.ReferenceEquals(dataSet.Spectrum.SpectrumIDColumn, column)
                            && !object.ReferenceEquals(dataSet.Spectrum.MzSignatureBinWidthColumn, column)
                            && !object.ReferenceEquals(dataSet.Spectrum.MzSignatureColumn, column))
                        {
                            // Spectrum id 1 is requested, so the row receives that one spectrum of
                            // the entry.
                            object obj = access.GetSpectrumProperty(index, 1, column.ColumnName);
                            if (null == obj && column.AllowDBNull)
                            {
                                obj = DBNull.Value;
                            }
                            spectrum[column] = obj;
                        }
                    }

                    // MzValues and AbundanceValues hold Base64 text, decoded back to doubles to
                    // build the signature.
                    double[] mzValues = spectrum.IsMzValuesNull() ? null : SpectrumUtils.Base64ToDoubleArray(spectrum.MzValues);
                    double[] absValues = spectrum.IsAbundanceValuesNull() ? null : SpectrumUtils.Base64ToDoubleArray(spectrum.AbundanceValues);

                    if (null != mzValues && null != absValues)
                    {
                        // Computed from the values just copied, so the signature matches the row's
                        // peaks.
                        spectrum[dataSet.Spectrum.MzSignatureColumn] = SpectrumIndex.GetSpectrumSignature(mzValues, absValues);
                    }
                    else
                    {
                        spectrum.SetMzSignatureNull();
                    }
                }
            }
        }

        #region fields
        /// <summary>
        /// Created at type initialization and used here only as a source of column names.
        /// </summary>
        private static LibraryDataSet s_dataset = new LibraryDataSet();
        #endregion
    }

    #region WaitCursor
    /// <summary>
    /// Shows the wait cursor from construction until Dispose; meant to wrap long work in a using
    /// block. Dispose restores the cursor saved at construction and clears
    /// Application.UseWaitCursor. Instances do not track nesting, so disposing one clears the flag
    /// set by any other.
    /// </summary>
    internal sealed class WaitCursor : IDisposable
    {
        internal WaitCursor()
        {
            m_cursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            Application.UseWaitCursor = true;
        }

        #region IDisposable
        public void Dispose()
        {
            // Nulling m_cursor makes a repeated Dispose skip the restore and only clear the flag
            // again.
            if (null != m_cursor)
            {
                Cursor.Current = m_cursor;
                m_cursor = null;
            }

            Application.UseWaitCursor = false;

            GC.SuppressFinalize(this);
        }
        #endregion

        #region fields
        private Cursor m_cursor;
        #endregion
    }
    #endregion

}
