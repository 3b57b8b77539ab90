/*
 * Keeps the open batch files of a session, keyed by a short batch ID, and guards every access with
 * a lock object that it also passes to each BatchFile. Add gives each file the lowest free ID and
 * registers it only if its stream opened. Remove, Clear and Dispose dispose each file before
 * dropping it.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
	public class BatchFiles : IEnumerable<BatchFile>
	{
		private object lockObject;
		private Dictionary<short, BatchFile> batchFiles;

		internal BatchFiles (object lockObj)
		{
			lockObject = lockObj;
			batchFiles = new Dictionary<short, BatchFile>();
		}

		~BatchFiles ()
		{
			Dispose(false);
		}

		internal void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		private void Dispose (bool disposing)
		{
			if (disposing)
			{
				lock (lockObject)
				{
					if (batchFiles != null)
					{
						foreach (BatchFile batchFile in batchFiles.Values)
							batchFile.Dispose();
						batchFiles.Clear();
						batchFiles = null;
					}
				}
			}
		}

		public int Count
		{
			get
			{
				int count;
				lock (lockObject)
				{
					count = batchFiles.Count;
				}
				return count;
			}
		}

		public BatchFile this[short batchId]
		{
			get
			{
				BatchFile file;
				lock (lockObject)
				{
					// An unknown ID throws from the dictionary lookup.
					file = batchFiles[batchId];
				}
				return file;
			}
		}

		public bool Contains (short batchId)
		{
			bool res;
			lock (lockObject)
			{
				res = batchFiles.ContainsKey(batchId);
			}
			return res;
		}

		IEnumerator<BatchFile> IEnumerable<BatchFile>.GetEnumerator ()
		{
			IEnumerator<BatchFile> retval;
			lock (lockObject)
			{
				// The lock covers only the creation of the enumerator; iteration happens outside
				// it.
				retval = batchFiles.Values.GetEnumerator();
			}
			return retval;
		}

		IEnumerator IEnumerable.GetEnumerator ()
		{
			IEnumerator retval;
			lock (lockObject)
			{
				retval = batchFiles.Values.GetEnumerator();
			}
			return retval;
		}

		internal short Add (
			string dataPath,
			string fileName,
			bool readOnly)
		{
			lock (lockObject)
			{
				short newBatchId = -1;
				// Example: with IDs 0, 1 and 3 in use, the scan picks 2. Contains takes the same
				// lock again, which works because the lock is re-entrant.
				for (short bid = 0; bid < short.MaxValue; bid++)
					if (!Contains(bid))
					{
						newBatchId = bid;
						break;
					}
				if (0 > newBatchId)
					throw new System.ApplicationException("No Batch ID is available.");

				BatchFile batchFile = new BatchFile(lockObject, newBatchId, dataPath, fileName, readOnly);
				// Wraps the open failure stored by the constructor. The file is disposed first,
				// and because its stream is null, no file is deleted.
				if (batchFile.Exception != null)
				{
					Exception ex = batchFile.Exception;
					batchFile.Dispose();
					throw new ApplicationCommandException(ExceptionMessages.FailedToOpenBatchFile, ex);
				}
				batchFiles.Add(newBatchId, batchFile);

				return newBatchId;
			}
		}

		internal void Remove (short batchId)
		{
			lock (lockObject)
			{
				// Throws for an unknown ID before anything is removed.
				BatchFile batchFile = this[batchId];
				batchFile.Dispose();
				batchFiles.Remove(batchId);
			}
		}

		internal void Clear ()
		{
			lock (lockObject)
			{
				foreach (BatchFile file in batchFiles.Values)
					file.Dispose();
				batchFiles.Clear();
			}
		}
    }
}
