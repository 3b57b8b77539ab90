using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using Agilent.MassSpectrometry;
using Agilent.MassSpectrometry.DataAnalysis.BaseCommon;
using Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.Properties;

namespace Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.DataAccess {
  /// <summary>
  /// Class manages access to libraries.
  /// </summary>
  public abstract class LibraryAccessBase : IDisposable {
    #region Fields

    #region Logging fields

    private const string CatError = "[ERROR] LibraryAccessBase";
    private const string CatEnter = "[ENTER] LibraryAccessBase";
    private const string CatLeave = "[LEAVE] LibraryAccessBase";

    #endregion

    /// <summary>
    /// Defaults to true, so Dispose closes the library unless a caller clears AutoClose first.
    /// </summary>
    private bool m_autoClose = true;
    /// <summary>
    /// Caller-supplied and not null-checked, yet every lock statement below uses it, and locking on
    /// null throws; callers must pass a non-null key.
    /// </summary>
    private object m_lock;
    private ILibrary m_library;
    private DisplayList m_displayList;

    #endregion

    #region Factory methods

    /// <summary>
    /// Opens a library.
    /// </summary>
    /// <param name="path">The full path of the library to open.</param>
    /// <param name="format">The storage format of the library.</param>
    /// <param name="readOnly">Whether the library is to be opened as read-only.</param>
    /// <param name="lockKey">The key to lock the library for access synchronization.</param>
    /// <returns>Returns the object that manages access to the open library.</returns>
    public static LibraryAccessBase OpenLibrary(string path,
                                                MSLibraryFormat format,
                                                bool readOnly,
                                                object lockKey) {
      try {
        Trace.WriteLineIf(ts.TraceVerbose, "OpenLibrary", CatEnter);

        ILibraryManager libraryManager = LibraryManager.GetInstance();
        ILibrary library = libraryManager.OpenLibrary(path, format, readOnly);

        // Compressed libraries return before the row check below, and the manager must hand back
        // an MSLibrary for this format or the cast throws.
        if(MSLibraryFormat.Compressed == format) {
          return new CompressLibraryAccess((MSLibrary)library, lockKey);
        }
        // A non-compressed library with no Library row is closed before throwing, so a rejected
        // file is not left open.
        if(library.DataSet.Library.Count == 0) {
          library.CloseLibrary();
          throw new LibraryEditException(Resources.Err_LibraryRowNotFound);
        }
        return new DataSetAccess(library, lockKey);
      } catch(Exception ex) {
        // Logged and rethrown with "throw;" so callers still see the original exception and stack
        // trace.
        Trace.WriteLineIf(ts.TraceError, ex, CatError);
        throw;
      } finally {
        Trace.WriteLineIf(ts.TraceVerbose, "OpenLibrary", CatLeave);
      }
    }

    /// <summary>
    /// Creates a new library.
    /// </summary>
    /// <param name="path">The full path of the library to create.</param>
    /// <param name="format">The storage format of the library.</param>
    /// <param name="lockKey">The key to lock the library for access synchronization.</param>
    /// <returns>Returns the object that manages access to the newly created library.</returns>
    public static LibraryAccessBase CreateLibrary(string path,
                                                  MSLibraryFormat format,
                                                  object lockKey) {
      try {
        Trace.WriteLineIf(ts.TraceVerbose, "CreateLibrary", CatEnter);

        ILibraryManager libraryManager = LibraryManager.GetInstance();
        ILibrary library = libraryManager.CreateLibrary(path, format);

        if(MSLibraryFormat.Compressed == format) {
          return new CompressLibraryAccess((MSLibrary)library, lockKey);
        }
        // Writes the single Library row with ID 1, so that OpenLibrary on this new library passes
        // its empty-row check.
        LibraryDataSet.LibraryRow dataRow = library.DataSet.Library.NewLibraryRow();
        dataRow.LibraryID = 1;
        dataRow.CreationDateTime = DateTime.Now;
        library.DataSet.Library.AddLibraryRow(dataRow);

        return new DataSetAccess(library, lockKey);
      } catch(Exception ex) {
        Trace.WriteLineIf(ts.TraceError, ex, CatError);
        throw;
      } finally {
        Trace.WriteLineIf(ts.TraceVerbose, "CreateLibrary", CatLeave);
      }
    }

    #endregion

    /// <summary>
    /// Constructs this object with the specified library and key.
    /// </summary>
    /// <param name="library">The library to manage access for.</param>
    /// <param name="lockKey">The key to lock the library for access synchronization.</param>
    protected LibraryAccessBase(ILibrary library, object lockKey) {
      // Only the library is checked; lockKey is stored as given.
      if(null == library) throw new ArgumentNullException("library");

      m_lock = lockKey;
      m_library = library;
      m_displayList = new DisplayList(m_library.NumberOfCompounds);
    }

    /// <summary>
    /// Finalize before GC.
    /// </summary>
    ~LibraryAccessBase() {
      // Dispose(false) does nothing, so only an explicit Dispose closes the library.
      Dispose(false);
    }

    /// <summary>
    /// Disposes of the memory used.
    /// </summary>
    public void Dispose() {
      Dispose(true);
      GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Disposes of the memory used.
    /// </summary>
    /// <param name="disposing">Whether called from Dispose() method.</param>
    protected virtual void Dispose(bool disposing) {
      // The library and display list are managed objects, touched only on the Dispose path and
      // never from the finalizer.
      if(disposing) {
        // With AutoClose false the library stays open for another owner, but this object still
        // drops its reference.
        if(null != m_library && m_autoClose) {
          m_library.CloseLibrary();
        }
        m_library = null;
        if(null != m_displayList) {
          m_displayList.Dispose();
          m_displayList = null;
        }
      }
    }

    #region Properties

    /// <summary>
    /// Gets/sets a value indicating whether or not to close the library when disposed.
    /// </summary>
    public bool AutoClose {
      get {
        return m_autoClose;
      }
      set {
        m_autoClose = value;
      }
    }

    /// <summary>
    /// Gets the lock object to be used when accessing the library.
    /// </summary>
    protected object LockObject {
      get {
        return m_lock;
      }
    }

    /// <summary>
    /// Gets the library this object is managing access to.
    /// </summary>
    protected ILibrary Library {
      get {
        return m_library;
      }
    }

    /// <summary>
    /// Gets the current display list of compound ID's.
    /// </summary>
    protected DisplayList DisplayList {
      get {
        return m_displayList;
      }
    }

    /// <summary>
    /// Gets the path of the library this object is managing access to.
    /// </summary>
    public string LibraryPath {
      get {
        return m_library.LibraryPath;
      }
    }

    /// <summary>
    /// Gets the format of the library.
    /// </summary>
    public MSLibraryFormat StorageFormat {
      get {
        return m_library.StorageFormat;
      }
    }

    /// <summary>
    /// Gets a value indicating whether or not the library is opened read-only.
    /// </summary>
    public bool IsReadOnly {
      get {
        return m_library.IsReadOnly;
      }
    }

    /// <summary>
    /// Gets the number of compounds currently in the display list.
    /// </summary>
    public int DisplayedCompoundCount {
      get {
        return m_displayList.Count;
      }
    }

    #endregion

    #region IDataAccess Members

    /// <summary>
    /// Saves the library (flushes changes).
    /// </summary>
    public abstract void Save();

    /// <summary>
    /// Saves the library (flushes changes) to another (library/format).
    /// </summary>
    /// <param name="library">The path of the new library to save to.</param>
    /// <param name="format">The format of the new library to save to.</param>
    public abstract void SaveAs(string library, MSLibraryFormat format);

    /// <summary>
    /// Sorts the display list by the specified properties.
    /// </summary>
    /// <param name="properties">The array of properties to sort by.</param>
    /// <param name="ascending">Whether or not to sort ascendingly.</param>
    /// <param name="progress">The method to report progress to.</param>
    /// <param name="abort">The event that if signaled, will abort the sort.</param>
    public void Sort(string[] properties, bool ascending, LibraryAccessReportSort progress, WaitHandle abort) {
      // copy existing display list
      List<int> ids = new List<int>(DisplayList.GetIds());

      // do the sort
      QSort sorter = new QSort(this, ids, properties, ascending, abort);
      // Sorts the private copy outside the lock, so readers keep the old order while compound
      // properties are fetched.
      sorter.DoSort();

      // if sort was successful commit changes to display list
      if(null == abort || abort.WaitOne(0, false) == false) {
        // Commits only when abort is null or unsignaled; an aborted sort leaves the list
        // half-ordered, so it is discarded and the previous order stays.
        lock(m_lock) {
          DisplayList.SetIds(ids);
        }
      }
    }

    /// <summary>
    /// Gets the current display list order.
    /// </summary>
    /// <param name="displayIndex">The display index of interest.</param>
    /// <returns>Returns the specified ID of the compound at the specified display index.</returns>
    public int GetCompoundIdFromDisplayIndex(int displayIndex) {
      int id;
      // Reads under the same lock that Search and Sort use to change the list from another thread.
      lock(m_lock) {
        id = m_displayList[displayIndex];
      }
      return id;
    }

    /// <summary>
    /// Gets the index of a compound id within the current display list.
    /// </summary>
    /// <param name="compoundId">The compound ID of interest.</param>
    /// <returns>Returns the current index of the compound within the display list.</returns>
    public int CompoundDisplayIndexOf(int compoundId) {
      int displayIndex;
      lock(m_lock) {
        displayIndex = m_displayList.IndexOf(compoundId);
      }
      return displayIndex;
    }

    /// <summary>
    /// Searches for matching compounds.
    /// </summary>
    /// <param name="conditions">The search conditions to search on.</param>
    /// <param name="progress">The method to report progress to.</param>
    /// <param name="abort">The event that if signaled, will abort the search.</param>
    public void Search(SearchConditions conditions, LibraryAccessReportSearch progress, WaitHandle abort) {
      // Unlike Sort, abort is used without a null check here, so callers must always pass a wait
      // handle.
      int count = m_displayList.Count;

      // make local copy of display list
      List<int> ids = new List<int>(count);
      for(int i = 0; i < count; i++) {
        ids.Add(m_displayList[i]);
      }

      // clear and initial display list
      lock(m_lock) {
        m_displayList.Clear();
        // Reports 0% with "found" true so the listener refreshes to the now empty list; with count
        // 0 this is the only report.
        progress(0, true);
      }

      int lastProgress = 0;
      bool found = false;
      for(int i = 0; i < count; i++) {
        // check signal to abort
        if(abort.WaitOne(0, false)) {
          break;
        }

        // calculate progress percentage
        int currProgress = (int)Math.Round((i / (double)count) * 100);

        // get next compound
        int id = ids[i];

        // see if conditions are met
        if(conditions.Match(this, id)) {
          lock(m_lock) {
            m_displayList.Add(id);
            found = true;
          }
        }

        // report progress, if changed
        if(lastProgress != currProgress) {
          // The flag tells the listener whether matches were added since the previous report; it
          // is reset after every report.
          progress(currProgress, found);
          lastProgress = currProgress;
          found = false;
        }
      }

      // report finished, if anything found since last report
      if(found) {
        // The 100% report is sent only if matches arrived after the last report, so a search
        // ending without new matches, or one that was aborted, sends none.
        progress(100, true);
      }
    }

    /// <summary>
    /// Clears the search results from the display list.
    /// </summary>
    public void ClearSearch() {
      // clear and reset display list
      m_displayList.Clear();
      // The list is emptied first so InitDisplayList rebuilds it without leftover search results.
      InitDisplayList();
    }

    /// <summary>
    /// Gets the number of the compounds in the library.
    /// </summary>
    public abstract int CompoundCount { get; }

    /// <summary>
    /// Gets the number of spectra in the library.
    /// </summary>
    public abstract int SpectrumCount { get; }

    /// <summary>
    /// Gets the compound id of the compound at the given display index.
    /// </summary>
    /// <param name="dataIndex">The display index.</param>
    /// <returns>The id of the compound at the given display index.</returns>
    public abstract int GetCompoundIdFromIndex(int dataIndex);

    /// <summary>
    /// Finds a unique Id to assign a new compound.
    /// </summary>
    /// <returns>A unique compound Id.</returns>
    public abstract int FindNextNewCompoundId();

    /// <summary>
    /// Adds a new compound with the given compound id at the given display index.
    /// </summary>
    /// <param name="compoundId">The id of the new compound.</param>
    /// <param name="displayIndex">The display index.</param>
    public abstract void NewCompound(int compoundId, int displayIndex);

    /// <summary>
    /// Deletes the compound with the given compound id.
    /// </summary>
    /// <param name="compoundId">The compound id.</param>
    public abstract void DeleteCompound(int compoundId);

    /// <summary>
    /// Gets the value of a compound's property.
    /// </summary>
    /// <param name="compoundId">The compound identifier.</param>
    /// <param name="name">The name of the property.</param>
    /// <returns>Returns the value of the specified property of the identified compound.</returns>
    public abstract object GetCompoundProperty(int compoundId, string name);

    /// <summary>
    /// Sets the value of a compound's property.
    /// </summary>
    /// <param name="compoundId">The compound identifier.</param>
    /// <param name="name">The name of the property.</param>
    /// <param name="value">The value to set.</param>
    public abstract void SetCompoundProperty(int compoundId, string name, object value);

    /// <summary>
    /// Gets the ids of all of the spectra contained in a worklist.
    /// </summary>
    /// <param name="compoundId">The id of the compound in the worklist.</param>
    /// <returns>The spectra ids.</returns>
    public abstract int[] GetSpectrumIds(int compoundId);

    /// <summary>
    /// Gets a value indicating whether a spectrum exists in a compound.
    /// </summary>
    /// <returns>Whether the spectrum exists.</returns>
    public abstract bool Exists(int compoundId, int spectrumId);

    /// <summary>
    /// Gets the spectral title of a spectrum in a worklist.
    /// </summary>
    /// <param name="compoundId">The id of the compound in the worklist.</param>
    /// <param name="spectrumId">The id of the spectrum in the compound.</param>
    /// <returns>The spectral title.</returns>
    public abstract string GetSpectrumTitle(int compoundId, int spectrumId);

    /// <summary>
    /// Gets the value of a spectral property in a worklist,
    /// or <c>DBNull.Value</c> if the spectrum is a null spectrum.
    /// </summary>
    /// <param name="compoundId">The id of the compound in the worklist.</param>
    /// <param name="spectrumId">The id of the spectrum in the compound.</param>
    /// <param name="name">The name of the property.</param>
    /// <returns>The property (or <c>DBNull.Value</c>, if a null spectrum).</returns>
    public abstract object GetSpectrumProperty(int compoundId, int spectrumId, string name);

    /// <summary>
    /// Sets the value of a spectral property in a worklist.
    /// </summary>
    /// <param name="compoundId">The id of the compound in the worklist.</param>
    /// <param name="spectrumId">The id of the spectrum in the compound.</param>
    /// <param name="name">The name of the property.</param>
    /// <param name="value">The value of the property.</param>
    public abstract void SetSpectrumProperty(int compoundId, int spectrumId, string name, object value);

    /// <summary>
    /// Gets the spectrum display index of a spectrum in a compound.
    /// </summary>
    /// <param name="compoundId">The id of the compound in the worklist.</param>
    /// <param name="spectrumId">The id of the spectrum in the compound.</param>
    public abstract int SpectrumDisplayIndexOf(int compoundId, int spectrumId);

    /// <summary>
    /// Deletes a spectrum from a compound.
    /// </summary>
    /// <param name="compoundId">The id of the compound in the worklist.</param>
    /// <param name="spectrumId">The id of the spectrum in the compound.</param>
    public abstract void DeleteSpectrum(int compoundId, int spectrumId);

    /// <summary>
    /// Adds a new spectrum to a compound.
    /// </summary>
    /// <param name="compoundId">The id of the compound in the worklist.</param>
    /// <param name="spectrumId">The id of the spectrum in the compound.</param>
    public abstract void NewSpectrum(int compoundId, int spectrumId);

    /// <summary>
    /// Initializes the display list.
    /// </summary>
    protected abstract void InitDisplayList();

    #endregion

    #region Private classes

    /// <summary>
    /// Class manages quick sorting for Sort().
    /// </summary>
    private class QSort {
      #region Constants

      private const string CatVerbose = "[VERBOSE] QSort";
      private const string CatEnter = "[ENTER] QSort";
      private const string CatLeave = "[LEAVE] QSort";

      #endregion

      private LibraryAccessBase m_access;
      private List<int> m_ids;
      private string[] m_properties;
      private bool m_ascending;
      private WaitHandle m_abort;

      /// <summary>
      /// Keeps the caller's list and reorders it in place.
      /// </summary>
      internal QSort(LibraryAccessBase access, List<int> ids, string[] properties, bool ascending, WaitHandle abort) {
        Trace.WriteLineIf(ts.TraceVerbose, "Constructor", CatEnter);

        m_access = access;
        m_ids = ids;
        m_properties = properties;
        m_ascending = ascending;
        m_abort = abort;

        Trace.WriteLineIf(ts.TraceVerbose, "Constructor", CatLeave);
      }

      internal void DoSort() {
        // An empty list gives upper = -1 and a single item gives upper = 0; neither passes the
        // lower < upper test, so no properties are read.
        Sort(m_ids, 0, m_ids.Count - 1);
      }

      /// <summary>
      /// Abort is checked between steps, so a signaled sort stops with the list partly ordered. The
      /// middle element is used as the pivot, so input that is already ordered splits evenly.
      /// </summary>
      private void Sort(List<int> ids, int lower, int upper) {
        if(lower < upper) {
          if(null != m_abort && m_abort.WaitOne(0, false)) {
            return;
          }
          int pivot = Pivot(ids, lower, upper);
          if(null != m_abort && m_abort.WaitOne(0, false)) {
            return;
          }
          Sort(ids, lower, pivot - 1);
          if(null != m_abort && m_abort.WaitOne(0, false)) {
            return;
          }
          Sort(ids, pivot + 1, upper);
        }
      }

      /// <summary>
      /// Partitions around the middle element, moved first: scans stop on items equal to the pivot
      /// so equal items split across both sides, and the pivot's final index is returned. For values
      /// [5,3,8,1] it moves 3 first to give [3,5,8,1], swaps 5 and 1 to give [3,1,8,5], then swaps
      /// 3 into index 1 to give [1,3,8,5], and returns 1.
      /// </summary>
      private int Pivot(List<int> ids, int lower, int upper) {
        Swap(ids, lower, lower + (upper - lower) / 2);
        int i = lower + 1;
        int pivot = ids[lower];
        int j = upper;

        while(i <= j) {
          // On abort the scans stop early, but the final swap still runs; the result is discarded
          // by Sort.
          if(null != m_abort && m_abort.WaitOne(0, false)) break;
          while(i <= j && Compare(ids[i], pivot) < 0) {
            if(null != m_abort && m_abort.WaitOne(0, false)) break;
            i++;
          }
          while(i <= j && Compare(ids[j], pivot) > 0) {
            if(null != m_abort && m_abort.WaitOne(0, false)) break;
            j--;
          }
          if(i < j) {
            Swap(ids, i, j);
            i++;
            j--;
          } else {
            break;
          }
        }

        // j ends on the last item comparing <= pivot, or on lower itself, so this swap puts the
        // pivot between the two partitions.
        Swap(ids, lower, j);
        return j;
      }

      private static void Swap(List<int> ids, int i1, int i2) {
        int i = ids[i1];
        ids[i1] = ids[i2];
        ids[i2] = i;
      }

      private int Compare(int di1, int di2) {
        int i = 0;
        // Properties are tried in order and the first non-zero result decides; an empty array
        // makes all compounds equal.
        for(int j = 0; j < m_properties.Length; j++) {
          i = Compare(di1, di2, m_properties[j]);
          if(i != 0) break;
        }
        // Negating the combined result flips every key, so "descending" applies to all properties
        // together.
        if(!m_ascending) {
          i = -i;
        }
        return i;
      }

      private int Compare(int id1, int id2, string property) {
        object obj1 = m_access.GetCompoundProperty(id1, property);
        // DBNull is treated as null, so missing values sort before any value when ascending and
        // after when descending.
        if(obj1 is DBNull) obj1 = null;

        object obj2 = m_access.GetCompoundProperty(id2, property);
        if(obj2 is DBNull) obj2 = null;

        if(null == obj1) {
          return (null == obj2) ? 0 : -1;
        }
        if(null == obj2) {
          return 1;
        }

        // Values that are not IComparable compare as equal. IComparable.CompareTo normally throws
        // ArgumentException when the other value has a different type, so a property's values must
        // share one type.
        IComparable data1 = obj1 as IComparable;
        if(null != data1) {
          int i = data1.CompareTo(obj2);
          return i;
        }
        return 0;
      }
    }
    #endregion
  }
}
