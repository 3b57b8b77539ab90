using System;
using System.IO;

using Agilent.MSAcquisition.HashSignature;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.IndexedData
{
	//------------------------------------------------------------------
	// IndexedDataConverter
	//------------------------------------------------------------------
	/// <summary>
	/// The IndexedDataConverter utility converts Quant LCMS .d data directories
	/// to indexed data, removing the old AcqData/MSTree.bin index file.
	/// 
	/// This is a utility used by the Quant batch code.
	/// </summary>
	public class IndexedDataConverter
	{
		#region Internals

		private string				m_batchDataDir;
		private ConverterLog		m_log;
		private bool				m_overwrite;
		private bool				m_cancel;
		private bool				m_error;

		/// <summary> Constructor </summary>
		/// <param name="batchDataDir"> Path to the top-level Quant LCMS batch data directory. </param>
		/// <param name="overwrite"> true to overwrite indexed data if already converted </param>
		public IndexedDataConverter(string batchDataDir, 
									bool overwrite)
		{
			this.m_batchDataDir = batchDataDir;
			this.m_overwrite = overwrite;
			this.m_log = new ConverterLog(batchDataDir);
		}

		public ConverterLog Log
		{
			get { return this.m_log; }
		}

		public bool Cancelled
		{
			get { return this.m_cancel; }
		}

		public bool Error
		{
			get { return this.m_error; }
		}

		/// <summary> 
		/// Convert all unconverted data in the batch dataTree.
		/// </summary>
		public void Convert()
		{
			// Both flags are reset at the start of each run, so a CancelConversion call made
			// before Convert starts has no effect.
			this.m_cancel = false;
			this.m_error = false;

			try
			{
				this.ConvertDirectory(this.m_batchDataDir);

				// If we got cancelled, toss in one last log entry specifically
				// indicating that fact.
				if(this.m_cancel)
				{
					this.m_log.LogConversionCancelled();
				}
			}
			finally
			{
				// Runs on success, cancel or exception, so the statistics and the
				// ConversionFinished event always happen once. The log is closed here, so this
				// instance cannot run Convert again, because the next log write would go to a
				// closed writer.
				this.m_log.LogEndStatistics();
				this.m_log.Close();
				this.OnConversionFinished();
			}
		}

		/// <summary> 
		/// Convert all unconverted data, recursively descending down the
		/// directory tree.
		/// </summary>
		/// <param name="path"> Directory to convert. </param>
		private void ConvertDirectory(string path)
		{
			// Cancellation is checked only between directories; a sample that has already started
			// runs to completion.
			if(this.m_cancel)
				return;

			if(IndexedDataConverter.IsSampleDataDirectory(path))
			{
				this.ConvertSample(path);
				return;
			}
			
			this.OnConversionStarting(path);
			this.m_log.LogConversionStarting(path);

			try
			{
				string[] dirs = System.IO.Directory.GetDirectories(path);
				foreach(string dir in dirs)
				{
					// Skip report directories
					if(!IndexedDataConverter.IgnoredDirectory(dir))
					{
						this.ConvertDirectory(dir);
					}
				}
			}
			finally
			{
				// Runs even when GetDirectories or a nested call throws, so every "Converting data
				// directory" entry gets a matching "Finished" entry.
				this.m_log.LogConversionFinished(path);
			}
		}

		/// <summary> 
		/// Perform data file conversion on a single sample.
		/// Caller is required to ensure this is a sample directory.
		/// </summary>
		/// <param name="path"> Directory to convert. </param>
		private void ConvertSample(string path)
		{
			QuantDataAccess qDataAccess = null;

			try
			{
				this.OnSampleConversionStarting(System.IO.Path.GetFileName(path));
				this.m_log.LogSampleConversionStarting(path);

				if(this.IsSampleDataAcquisitionCompleted(path))
				{
					// It is easier to remove the entire old index file now, 
					// than trying to conditionally update it later.
					this.RemoveOldVersionIfPresent(path);

					// Open the input data and write the output indexed data.
					qDataAccess = new QuantDataAccess(null);
					try
					{
						qDataAccess.OpenDataFile(path);
					}
					catch(Exception ex)
					{
						// Some samples may not have MS data (e.g. if only TIC/EIC/EPIC/MEPICs are present).
						// In this case, we can still have legacy CDS/GC Data.  So don't throw an 
						// exception here; let the conversion continue.  Any failure will be caught
						// and correctly logged within the ConvertToIndexedData call.
						if(IndexedDataConverter.IsMSDataPresent(path))
						{
							// Rethrown only when MSScan.bin exists, so the outer catch writes the
							// placeholder MSTree2.bin, re-signs the folder and sets Error. Without
							// MS data the failure is only logged and ConvertToIndexedData still
							// runs, so legacy GC data can convert.
							throw ex;
						}
						else
						{
							this.m_log.LogException(ex);
						}
					}
					// A false return means the indexed data already existed and overwrite was not
					// requested; the sample is logged as skipped, is not re-signed and does not
					// count toward the converted total.
					if(qDataAccess.ConvertToIndexedData(this.m_overwrite))
					{
						// Conversion changed files inside the .d folder, so the hash signature
						// must be regenerated after the index is written; signing before the write
						// would leave a signature that no longer matches.
						IndexedDataConverter.RehashSample(path);
						
						this.m_log.LogSampleConversionFinished(path);
					}
					else
					{
						this.m_log.LogSampleConversionSkipped(path);
					}
				}
				else
				{
					// Acquisition incomplete; skip.
					this.m_log.LogSampleConversionSkipped_IncompleteAcq(path);
				}
			}
			catch(Exception ex) 
			{
				// Don't want quant app to go into verify mode the next time this folder 
				// is loaded.  Always update Hash Signature, even if an error is caught.
				IndexedDataConverter.CreateDummyIndexFile(path);

				// Record error, and continue on to next sample.
				this.m_error = true;
				this.m_log.LogException(ex);
			}
			finally
			{
				// Null when the acquisition was incomplete or the exception came before the object
				// was created; in those cases there is nothing to close.
				if(qDataAccess != null)
				{
					try
					{
						qDataAccess.CloseDataFile();
					}
					catch(Exception)
					{
						// Don't allow an unhandled exception here to hide the original error that occurred.
					}
				}
			}

			return;
		}

		/// <summary>
		/// Returns false when Contents.xml is missing or lacks the exact text
		/// "&lt;AcqStatus&gt;2&lt;/AcqStatus&gt;". The match is plain substring text, so added
		/// whitespace or attributes inside that element would make a sample count as incomplete.
		/// </summary>
		private bool IsSampleDataAcquisitionCompleted(string sampleDir)
		{
			// In order to convert to MSScan format, we must have an AcqStatus
			// of complete in the sample's AcqData/Contents.xml file.  MS acquisition creates the
			// Contents.xml file at the start of acquisition, and updates the status
			// at the end of the run.  If the acquisition was cancelled/aborted, that status
			// would not be updated, and we don't want to convert it.
			//
			// StreamReader/string.Contains() approach works fine, since the Contents.xml file is so 
			// small we don't need to be too concerned about memory usage.
			bool isComplete = false;

			string contentsFile = System.IO.Path.Combine(sampleDir, "AcqData/Contents.xml");
			if(File.Exists(contentsFile))
			{
				using(StreamReader sr = new StreamReader(contentsFile))
				{
					if(sr.ReadToEnd().Contains("<AcqStatus>2</AcqStatus>"))
					{
						isComplete = true;
					}
				}
			}

			return isComplete;
		}

		/// <summary> 
		/// Remove an old version of the index file, if present.
		/// </summary>
		/// <param name="path"> Directory to convert. </param>
		private void RemoveOldVersionIfPresent(string path)
		{
			string oldIndex = System.IO.Path.Combine(path, "AcqData/MSTree.bin");
			if(File.Exists(oldIndex))
			{
				File.Delete(oldIndex);
			}
		}

		/// <summary> 
		/// Create a dummy index file so the sample gets skipped on
		/// subsequent loads.
		/// </summary>
		/// <param name="path"> Directory to convert. </param>
		private static void CreateDummyIndexFile(string path)
		{
			string newIndex = System.IO.Path.Combine(path, "AcqData/MSTree2.bin");
			if(!File.Exists(newIndex))
			{
				// File.Create returns an open stream; disposing it at once releases the handle so
				// the rehash below can read the new empty file.
				System.IO.File.Create(newIndex).Dispose();
			}

			// New file added to the .d directory, so need to re-hash signature.
			IndexedDataConverter.RehashSample(path);
		}

		/// <summary> 
		/// Updates the HashSignature for the sample.
		/// </summary>
		/// <param name="path"> Path to the sample .d directory. </param>
		private static void RehashSample(string path)
		{
			IHashComponent hashComponent = new CHashComponent();
			hashComponent.GenerateHash(path, null);
		}

		/// <summary> 
		/// Requests cancellation of the running conversion.
		/// </summary>
		public void CancelConversion()
		{
			// May be called from another thread while Convert runs. m_cancel is a plain,
			// non-volatile field, and LogMessage takes a lock so this log line does not interleave
			// with conversion output.
			this.m_cancel = true;
			this.m_log.LogCancellingConversion();
		}

		/// <summary> 
		/// Count number of samples (.d folders) contained within the path.
		/// </summary>
		/// <param name="path"> Path to count samples at. </param>
		/// <returns> Number of directories convertable to indexed data. </returns>
		public int CountSamples(string path)
		{
			return IndexedDataConverter.CountSamplesImpl(path, false);
		}

		/// <summary> 
		/// Count number of unconverted samples (.d folders) contained within the path.
		/// </summary>
		/// <param name="dataDir"> Path to count samples at. </param>
		/// <returns> Number of unconverted directories convertable to indexed data. </returns>
		public static int GetUnconvertedSampleCount(string dataDir)
		{
			int total = 0;
			// A missing directory gives 0 instead of an exception from GetDirectories.
			if(Directory.Exists(dataDir))
			{
				total = IndexedDataConverter.CountSamplesImpl(dataDir, true);
			}
			return total;
		}

		/// <summary>
		/// A .d folder is a leaf: it is never searched for nested samples. For example a batch
		/// holding A.d, B.d and a QuantResults folder containing C.d counts at most 2.
		/// GetDirectories throws when path does not exist; only GetUnconvertedSampleCount checks
		/// for that first.
		/// </summary>
		private static int CountSamplesImpl(string path, bool unconvertedOnly)
		{
			int total = 0;
			if(IndexedDataConverter.IsSampleDataDirectory(path))
			{
				if(unconvertedOnly)
				{
					// Check for hints that the .d has not yet been converted...
					string oldIndex = System.IO.Path.Combine(path, "AcqData/MSTree2.bin");
					// Despite the variable name this checks the new MSTree2.bin. Its presence,
					// whether from a real conversion or the placeholder written after an error,
					// marks the sample as already handled.
					if(!File.Exists(oldIndex)
						&& IndexedDataConverter.IsConvertibleSampleDirectory(path))
					{
						total = 1;
					}
				}
				else
				{
					// Count this one directory as a convertible sample
					if(IndexedDataConverter.IsConvertibleSampleDirectory(path))
					{
						total = 1;
					}
				}
			}
			else
			{
				string[] dirs = Directory.GetDirectories(path);
				foreach(string dir in dirs)
				{
					// Skip report directories
					if(!IndexedDataConverter.IgnoredDirectory(dir))
					{
						total += IndexedDataConverter.CountSamplesImpl(dir, unconvertedOnly);
					}
				}
			}

			return total;
		}

		#region File Identification
		/// <summary>
		/// Helper for identifying and skipping sample directory contents.
		/// </summary>
		/// <param name="path"> Path to directory to check. </param>
		/// <returns> true if path points to a sample directory </returns>
		private static bool IsSampleDataDirectory(string path)
		{
			// Comparison is case-insensitive, so "Run1.D" is a sample folder too. The check uses
			// only the name; folder contents are not examined here.
			string extension = System.IO.Path.GetExtension(path).ToLower();
			return extension == ".d";
		}

		/// <summary>
		/// Helper for identifying oldFormat MS and/or legacy GC data.
		/// </summary>
		/// <param name="path"> Path to directory to check. </param>
		/// <returns>	true if it is sample data directory containing AcqData/Devices.xml, 
		///				and either convertible MS files or legacy GC files. </returns>
		private static bool IsConvertibleSampleDirectory(string path)
		{
			bool isConvertible = false;
			string acqDataDir = path + "/AcqData/";
			if(Directory.Exists(acqDataDir))
			{
				// Must contain AcqData/Devices.xml
				isConvertible = (File.Exists(acqDataDir + "Devices.xml") &&
					(// Contains old-form .d/AcqData/MSSscan.xsd and associated files: MS Data
					 // Note: files names may be slightly different for GC/MS data
					 IndexedDataConverter.ContainsConvertibleMSFiles(acqDataDir)
					
					// Or GC Data
					 || IndexedDataConverter.ContainsGCFiles(acqDataDir)
					));
			}

			return isConvertible;
		}

		/// <summary>
		/// Helper for detecting MS data in a sample directory.
		/// </summary>
		/// <param name="path"> Path to the sample directory. </param>
		/// <returns> true if .d/AcqData/MSScan.bin exists </returns>
		private static bool IsMSDataPresent(string path)
		{
			return System.IO.File.Exists(path + "/AcqData/MSScan.bin");
		}

		/// <summary>
		/// Helper for identifying legacy MS data.
		/// </summary>
		/// <param name="acqDataDir"> Path to directory to check. </param>
		/// <returns>	true if it is a convertible MSScan.xsd sample in old format </returns>
		private static bool ContainsConvertibleMSFiles(string acqDataDir)
		{
			return (// Contains old-form .d/AcqData/MSSscan.xsd and associated files: MS Data
					// Note: file names may be slightly different for GC/MS data
				System.IO.File.Exists(acqDataDir + "MSScan.bin")
				&& System.IO.File.Exists(acqDataDir + "MSScan.xsd")
				&& System.IO.File.Exists(acqDataDir + "MSPeak.bin")

					// Not if it also contains a DefaultMassCal.xml, since
					// we don't want to convert those compounds.
				&& !System.IO.File.Exists(acqDataDir + "DefaultMassCal.xml"));
		}
		/// <summary>
		/// Helper for identifying legacy GC data.
		/// </summary>
		/// <param name="acqDataDir"> Path to directory to check. </param>
		/// <returns>	true if it is a convertible legacy GC sample 
		///				with the same number of .cd/.cg files</returns>
		private static bool ContainsGCFiles(string acqDataDir)
		{
			System.IO.DirectoryInfo acqDataDirInfo = new System.IO.DirectoryInfo(acqDataDir);
			System.IO.FileInfo[] cdFiles = acqDataDirInfo.GetFiles("GC?.cd");
			System.IO.FileInfo[] cgFiles = acqDataDirInfo.GetFiles("GC?.cg");
			// Needs at least one GC?.cd file and an equal number of GC?.cg files. For example
			// GC1.cd, GC2.cd with only GC1.cg gives 2 against 1 and is not convertible. The ?
			// wildcard matches one character, so GC10.cd is not counted.
			return cdFiles.Length > 0 && cdFiles.Length == cgFiles.Length;
		}

		/// <summary>
		/// Helper for skipping report directories.
		/// </summary>
		/// <param name="path"> Path to directory to check. </param>
		/// <returns> true if it is a report output directory </returns>
		private static bool IgnoredDirectory(string path)
		{
			string dirName = System.IO.Path.GetFileName(path);
			// Name match is exact and case-sensitive; neither report folder is searched for
			// samples by the converter or the counters.
			return (dirName == "QuantResults"
				|| dirName == "QuantReports");
		}

		#endregion File Identification

		#region Events

		public event ConversionStartingEventHandler ConversionStarting;
		public event SampleConversionStartingEventHandler SampleConversionStarting;
		public event ConversionFinishedEventHandler ConversionFinished;

		/// <summary>
		/// Raises the ConversionStarting event.
		/// </summary>
		/// <param name="dataPath"></param>
		private void OnConversionStarting(string dataPath)
		{
			if(null != ConversionStarting)
			{
				ConversionStarting(this, new ConversionEventArgs(dataPath));
			}
		}

		/// <summary>
		/// Raises the SampleConversionStarting event.
		/// </summary>
		/// <param name="sampleDataPath"></param>
		private void OnSampleConversionStarting(string sampleDataPath)
		{
			if(null != SampleConversionStarting)
			{
				SampleConversionStarting(this, new ConversionEventArgs(sampleDataPath));
			}
		}

		/// <summary>
		/// Raises the ConversionFinished event.
		/// </summary>
		private void OnConversionFinished()
		{
			if(null != ConversionFinished)
			{
				ConversionFinished(this, EventArgs.Empty);
			}
		}
		#endregion Events
		#endregion Internals
	}

	//----------------------------------------------------------------------------
	// ConversionEventArgs
	//----------------------------------------------------------------------------
	public class ConversionEventArgs
	{
		#region Internals

		private string m_dataPath;

		public ConversionEventArgs(string dataPath)
		{
			this.m_dataPath = dataPath;
		}

		public string DataPath
		{
			get { return this.m_dataPath; }
		}

		#endregion Internals
	}


	//----------------------------------------------------------------------------
	// ConverterLog
	//----------------------------------------------------------------------------
	/// <summary> 
	/// A log for progress/error reporting during file conversion
	/// </summary>
	public class ConverterLog : IDisposable
	{
		#region Internals

		internal const string	LOG_FILE_NAME = "IndexedDataConverter.log";

		private					System.IO.StreamWriter m_tw;
		private string			m_logPath;
		private int				m_sampleCount;
		private System.DateTime m_startTime;
		private object			m_lockObj;
		private bool			m_closed;

		public ConverterLog(string logDir)
		{
			this.m_logPath = System.IO.Path.Combine(logDir, LOG_FILE_NAME);
			// FileMode.Create truncates any earlier log in the batch folder, so only the latest
			// run is kept. The file stays open until Close.
			this.m_tw = new StreamWriter(new FileStream(this.m_logPath, FileMode.Create));
			this.m_sampleCount = 0;
			this.m_startTime = System.DateTime.Now;
			this.m_lockObj = new object();
		}

		public string LogFilePath
		{
			get { return this.m_logPath; }
		}

		#region Internal callbacks

		internal void LogConversionStarting(string dataDirPath)
		{
			this.LogMessage("Converting data directory " + dataDirPath);
		}

		internal void LogConversionFinished(string dataDirPath)
		{
			this.LogMessage("Finished converting data directory " + dataDirPath);
		}

		internal void LogCancellingConversion()
		{
			this.LogMessage("Cancelling conversion...");
		}

		internal void LogConversionCancelled()
		{
			this.LogMessage("Conversion cancelled by user");
		}

		internal void LogEndStatistics()
		{
			System.DateTime endTime = System.DateTime.Now;
			TimeSpan duration = endTime - this.m_startTime;
			System.Text.StringBuilder msg = new System.Text.StringBuilder(256);
			msg.Append("Converted ");
			msg.Append(this.m_sampleCount);
			msg.Append(" samples in ");
			// Only the Hours, Minutes and Seconds components are shown, so whole days are dropped.
			// For example 1 day 2 h 3 min 4 s is reported as "2 hours, 3 minutes, 4 seconds".
			if(duration.Hours > 0)
			{
				msg.Append(duration.Hours);
				msg.Append(" hours, ");
			}
			if(duration.Minutes > 0)
			{
				msg.Append(duration.Minutes);
				msg.Append(" minutes, ");
			}
			msg.Append(duration.Seconds);
			msg.Append(" seconds");
			this.LogMessage(msg.ToString());
		}

		internal void LogSampleConversionStarting(string dataDirPath)
		{
			string sampleDir = System.IO.Path.GetFileName(dataDirPath);
			string msg = "Converting sample " + sampleDir;
			this.LogMessage(msg);
		}

		internal void LogSampleConversionFinished(string dataDirPath)
		{
			string sampleDir = System.IO.Path.GetFileName(dataDirPath);
			this.LogMessage("Finished converting sample " + sampleDir);
			// Only completed conversions are counted; skipped and failed samples are left out of
			// the end statistics.
			m_sampleCount++;
		}

		internal void LogSampleConversionSkipped(string dataDirPath)
		{
			string sampleDir = System.IO.Path.GetFileName(dataDirPath);
			this.LogMessage("Skipped (previously converted) sample " + sampleDir);
		}

		internal void LogSampleConversionSkipped_IncompleteAcq(string dataDirPath)
		{
			string sampleDir = System.IO.Path.GetFileName(dataDirPath);
			this.LogMessage("Skipped (not fully acquired) sample " + sampleDir);
		}

		internal void LogException(Exception e)
		{
			this.LogMessage("ERROR: " + e.Message);
			this.LogMessage("Stack trace: " + e.StackTrace);
			if(e.InnerException != null)
			{
				this.LogMessage("Inner Exception: " + e.InnerException.Message);
				this.LogMessage("Stack trace: " + e.InnerException.StackTrace);
			}
		}

		internal void Close()
		{
			if(this.m_closed)
				return;
			this.m_closed = true;
			this.m_tw.Flush();
			this.m_tw.Close();
		}

		#endregion Internal callbacks

		private void LogMessage(string msg)
		{
			lock(this.m_lockObj)
			{
				// Every line gets a millisecond timestamp in a fixed month/day/year layout,
				// independent of culture.
				msg = System.DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss.fff  ") + msg;
				this.m_tw.WriteLine(msg);
			}
		}
		public void Dispose()
		{
			// The class has no finalizer, so Dispose simply closes the log through Close. Calling
			// Dispose after Convert has no further effect.
			System.GC.SuppressFinalize(this);
			Dispose(true);
		}

		protected void Dispose(bool disposing)
		{
			if(disposing)
			{
				// Free other state (managed objects).
				this.Close();
			}
		}

		#endregion Internals
	}

	#region delegates

	//------------------------------------------------------------------
	// Delegates for consuming conversion event notification
	//------------------------------------------------------------------
	/// <summary>
	/// A delegate to handle file update events
	/// </summary>
	public delegate void ConversionStartingEventHandler(object sender, ConversionEventArgs e);
	public delegate void SampleConversionStartingEventHandler(object sender, ConversionEventArgs e);
	public delegate void ConversionFinishedEventHandler(object sender, EventArgs e);
	#endregion delegates
}
