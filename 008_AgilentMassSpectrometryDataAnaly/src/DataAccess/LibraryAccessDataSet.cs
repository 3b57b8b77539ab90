using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Data;
using static Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.Definitions;
using Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.Utils;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils;

namespace Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.DataAccess
{
	/// <summary>
	/// Access the property of compounds and spectra in the library 
	/// by using DataSet.
	/// </summary>
	public sealed class DataSetAccess : LibraryAccessBase
	{
		#region Constructor and Destructor

		/// <summary>
		/// The constructor of the class.
		/// </summary>
		/// <param name="library">The library which this accessor is access for.</param>
		/// <param name="lockKey">The key to lock the accessing of this object.</param>
		/// <exception cref="ArgumentNullException">library is a null reference (Nothing in Visual Basic).</exception>
		public DataSetAccess(ILibrary library, object lockKey)
			: base(library, lockKey)
		{
			// The null check runs only after the base constructor has already received the
			// library, so any guard in the base must cope with null on its own.
			if (null == library) { throw new ArgumentNullException("library"); }

			// Only the first library row is read, so every compound and spectrum created through
			// this accessor is stamped with that single library ID; a data set with no library row
			// throws here.
			m_libraryId = library.DataSet.Library[0].LibraryID;
			// The tables are shared with the library's data set, not copied, so changes made
			// through this accessor go straight into the data set that Save writes.
			m_compounds = library.DataSet.Compound;
			m_spectra = library.DataSet.Spectrum;

			// The display list is filled only after both tables are assigned, because the override
			// reads m_compounds.
			InitDisplayList();
		}

		/// <summary>
		/// Clean up the resource.
		/// <para>
		/// Remarks:<br />
		///	Override Dispose of the base class to protect<br />
		///	the input MSReferenceDataSet because the object<br />
		///	of the subclass belongs to this class.
		/// </para>
		/// </summary>
		/// <seealso cref="Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.DataAccess.LibraryAccessBase.Dispose" />
		protected override void Dispose(bool disposing)
		{
			// Only references are dropped here; the data set itself belongs to the library and is
			// left intact for the base class to handle.
			try
			{
				m_compounds = null;
				m_spectra = null;
			}
			finally
			{
				// The base Dispose runs even if clearing the fields throws.
				base.Dispose(disposing);
			}
		}

		#endregion // Constructor and Destructor

		#region Override Methods and Properties

		/// <summary>
		/// Initialize the display list which contains <see cref="CompoundId" />s 
		/// for compounds displayed on UI.
		/// </summary>
		protected override void InitDisplayList()
		{
			// Add compound Ids.
			//
			for (int iLast = m_compounds.Count, iCompound = 0; iCompound < iLast; iCompound++)
			{
				// The display order starts as the row order of the compound table, not sorted by
				// ID.
				this.DisplayList.Add(m_compounds[iCompound].CompoundID);
			}
		}

		/// <summary>
		/// Save the library.
		/// <para>
		/// Exception Safety:<br />
		///	Fail to save the library will throw exception.
		/// </para>
		/// </summary>
		public override void Save()
		{
			// Saving goes through the library object rather than the tables, so any pending edits
			// in the shared data set are included.
			this.Library.SaveLibrary();
		}

		/// <summary>
		/// Save the library to a file with the specified name 
		/// and format.
		/// <para>
		/// Exception Safety:<br />
		///	Fail to save the library will throw exception.
		/// </para>
		/// </summary>
		/// <param name="library">
		/// The file (library) to be saved. The spelling is 
		/// corresponding to the spelling of the input argument of
		/// the functions in the <see cref="Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.Utils.Utilities" />.
		/// </param>
		/// <param name="format">
		/// The <see cref="Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.Definitions.MSLibraryFormat" /> value indicates the format
		/// to save the library into.
		/// </param>
		/// <seealso cref="Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.Utils.Utilities" />
		/// <seealso cref="Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.Definitions.MSLibraryFormat" />
		public override void SaveAs(string library, MSLibraryFormat format)
		{
			// Any format other than Xml is saved as binary, including values that the library
			// cannot store as binary.
			this.Library.SaveLibraryAs(library, (MSLibraryFormat.Xml == format));
		}

		/// <summary>
		/// Gets the number of compounds in this library.
		/// </summary>
		public override int CompoundCount
		{
			get { return (m_compounds.Count); }
		}

		/// <summary>
		/// Gets the number of spectra in this library.
		/// </summary>
		public override int SpectrumCount
		{
			get { return (m_spectra.Count); }
		}

		/// <summary>
		/// Get the id for the compound with the specified index.
		/// </summary>
		/// <param name="dataIndex">The index to identify the compound.</param>
		/// <returns>
		/// The id of the identified compound.
		/// </returns>
		public override int GetCompoundIdFromIndex(int dataIndex)
		{
			// dataIndex is the row position in the table, which can differ from the display
			// position once compounds have been inserted at a chosen index.
			return (this.m_compounds[dataIndex].CompoundID);
		}

		/// <summary>
		/// Find the next possible id for a compount to be created.
		/// </summary>
		/// <returns>
		/// The next possibe compound's id.
		/// </returns>
		public override int FindNextNewCompoundId()
		{
			// Asserts are active only in debug builds; release builds fail later on a null
			// reference instead.
			Debug.Assert(null != m_compounds);
			Debug.Assert(0 < m_compounds.Columns.Count);
			Debug.Assert(null != Library);

			#region Use legacy code

			// Specify the order by such that we don't need
			//  to loop creating the result table, and to sort.
			// By refering the example code in the following link:
			//		http://msdn.microsoft.com/en-us/library/system.data.datatable.select.aspx

			LibraryDataSet.CompoundRow[] foundRows = (LibraryDataSet.CompoundRow[])
				m_compounds.Select(String.Empty, m_compounds.CompoundIDColumn.ColumnName);

			// The select sorts ascending by compound ID, so the last row holds the largest ID; for
			// IDs 3, 7 and 5 the result is 8. Gaps left by deletions are never reused.
			if (0 < foundRows.Length)
			{
				return (foundRows[foundRows.Length - 1].CompoundID + 1);	// foundRows is in ASC order by compound ID
			}
			else
			{
				// An empty table starts numbering at 1.
				return (1);
			}

			#endregion // Use legacy code
		}

		/// <summary>
		/// Create a new compound with the specified compoundId and 
		/// display in the list at special position.
		/// </summary>
		/// <param name="compoundId">The id of the compound to be created.</param>
		/// <param name="displayIndex">The index to display the compound instead of appending at the end.</param>
		/// <exception cref="InternalLibraryEditException">Failed to create new compound.</exception>
		public override void NewCompound(int compoundId, int displayIndex)
		{
			// Create a new compound in the compound table.
			//
			LibraryDataSet.CompoundRow compound = m_compounds.NewCompoundRow();
			// The library ID must be set before the row is added, because the table looks up
			// compounds by library ID and compound ID together.
			compound.LibraryID = this.m_libraryId;
			compound.CompoundID = compoundId;
			// Adding a row with an existing library ID and compound ID pair fails here, before the
			// display list is touched, so the two stay in step.
			m_compounds.AddCompoundRow(compound);

			// Insert the compound ID in the displayed id list.
			//
			// NOTE: We could not use the Dictionary.
			//	The reason is:
			//	To display a list in the same order with the librarays' compounds,
			//	we should follow the order of SQL result
			//	even the compounds are just created 
			//	before the library is saved.
			if (0 > displayIndex)
			{
				// A negative display index appends; zero inserts at the very top.
				this.DisplayList.Add(compoundId);
			}
			else
			{
				// An index larger than the display count throws after the row has already been
				// added to the table, leaving the row without a display entry.
				this.DisplayList.Insert(displayIndex, compoundId);
			}
		}

		/// <summary>
		/// Delete the compound with the specified id.
		/// </summary>
		/// <param name="compoundId">The id of the compound to be deleted.</param>
		/// <exception cref="InternalLibraryEditException">The compound cannot be found.</exception>
		public override void DeleteCompound(int compoundId)
		{
			// The lookup returns null for an unknown ID; the remove and the display list lookup
			// then fail instead of being skipped.
			LibraryDataSet.CompoundRow compound = m_compounds.FindByLibraryIDCompoundID(this.m_libraryId, compoundId);
			// The row is removed from the table outright, not marked deleted, so it leaves no
			// deleted state behind for a later accept or reject of changes.
			m_compounds.Rows.Remove(compound);
			// The table row goes first; if the display list has no entry for the ID, the row is
			// already gone when this throws.
			this.DisplayList.Remove(compoundId);
		}

		/// <summary>
		/// Get the value of the specified property of the identified compound.
		/// </summary>
		/// <param name="compoundId">The id of the compound to pick up a compound.</param>
		/// <param name="name">The name of the property to access.</param>
		/// <returns>
		/// The value of the specified property of the identified compound
		/// or <c>null</c> if the value is null.
		/// </returns>
		/// <exception cref="InternalLibraryEditException">
		///  Specified column name: <paramref name="name" /> is not a column in table: Compound of input Library.<para /><para />
		///                      or the compound cannot be found.
		/// </exception>
		public override object GetCompoundProperty(int compoundId, string name)
		{
			// An unknown compound gives null here, which throws on the next line rather than
			// returning null.
			LibraryDataSet.CompoundRow compound = m_compounds.FindByLibraryIDCompoundID(this.m_libraryId, compoundId);
			// DBNull is turned into null so callers never see DBNull.
			return (compound.IsNull(name) ? null : compound[name]);
		}

		/// <summary>
		/// Set the value of the specified property of the identified compound.
		/// </summary>
		/// <param name="compoundId">The id of the compound to pick up a compound.</param>
		/// <param name="name">The name of the property to access.</param>
		/// <param name="value">The value to set the specified property of the identified compound.</param>
		/// <exception cref="InternalLibraryEditException">
		///  Specified column name: <paramref name="name" /> is not a column in table: Compound of input Library.<para /><para />
		///                      or the compound cannot be found.
		/// </exception>
		public override void SetCompoundProperty(int compoundId, string name, object value)
		{
			// Unlike the spectrum getter, a missing compound is not checked and fails on the
			// assignment.
			LibraryDataSet.CompoundRow compound = m_compounds.FindByLibraryIDCompoundID(this.m_libraryId, compoundId);

			// Check if the column can accept null value if the value is null.
			if (null == value && m_compounds.Columns[name].AllowDBNull)
			{
				// Null is stored as DBNull only for columns that allow it; for other columns the
				// null is assigned directly and the data table rejects it.
				compound[name] = DBNull.Value;
			}
			else
			{
				compound[name] = value;
			}
		}

		/// <summary>
		/// Check if the spectrum with the specified id exists
		/// in the compound with the specified compound key.
		/// </summary>
		/// <param name="compoundId">The id of the compound to pick up a compound.</param>
		/// <param name="spectrumId">The id of the spectrum of the specified compound.</param>
		/// <returns>
		/// <c>true</c> if the identified spectrum exists, otherwise <c>false</c>.
		/// </returns>
		public override bool Exists(int compoundId, int spectrumId)
		{
			// Reports only whether the spectrum row exists; it does not check that the compound
			// row exists.
			return (null != m_spectra.FindByLibraryIDCompoundIDSpectrumID(this.m_libraryId, compoundId, spectrumId));
		}

		/// <summary>
		/// Get the <see cref="T:System.Array">array</see> of spectrum ids 
		/// for the spectra in the compound with the specified 
		/// <see cref="CompoundId" />.
		/// </summary>
		/// <param name="compoundId">The id of the compound to pick up a compound.</param>
		/// <returns>
		/// The spectrum ids in an <see cref="T:System.Array">array</see> of the specified compound if 
		/// successful, otherwise empty array.
		/// </returns>
		public override int[] GetSpectrumIds(int compoundId)
		{
			LibraryDataSet.CompoundRow compound = m_compounds.FindByLibraryIDCompoundID(this.m_libraryId, compoundId);
			// An unknown compound yields an empty array rather than an error.
			if (null == compound) { return (new int[0]); }

			// The IDs come back in the order of the child rows from the relation, which is the
			// order used for display indexes below.
			LibraryDataSet.SpectrumRow[] spectra = compound.GetSpectrumRows();
			int[] ids = new int[spectra.Length];

			for (int i = 0; i < spectra.Length; i++)
			{
				ids[i] = spectra[i].SpectrumID;
			}

			return (ids);
		}

		/// <summary>
		/// Get the title of a spectrum with specific compound id and spectrum id.
		/// </summary>
		/// <param name="compoundId">The compound which the spectrum belongs to.</param>
		/// <param name="spectrumId">The spectrum of the title to be gotten.</param>
		/// <returns>A string expresses title of the spectrum.</returns>
		/// <exception cref="InternalLibraryEditException">The identified spectrum cannot be found.</exception>
		public override string GetSpectrumTitle(int compoundId, int spectrumId)
		{
			// The title is built by the library from the full key, so the library ID used here
			// must match the one the rows were stamped with.
			SpectrumRowId spectrumRowId = new SpectrumRowId(this.m_libraryId, compoundId, spectrumId);
			return (Library.GetSpectrumTitle(spectrumRowId));
		}

		/// <summary>
		/// Get the value of the specified property of the identified spectrum of the identified 
		/// compound.
		/// </summary>
		/// <param name="compoundId">The id of the compound which the spectrum belongs to.</param>
		/// <param name="spectrumId">The id of the spectrum which owns the property.</param>
		/// <param name="name">The name of the property.</param>
		/// <returns>
		/// The value of the property, or <c>null</c> if the spectrum cannot be found or the value is null.
		/// </returns>
		public override object GetSpectrumProperty(int compoundId, int spectrumId, string name)
		{
			LibraryDataSet.SpectrumRow spectrum = m_spectra.FindByLibraryIDCompoundIDSpectrumID(this.m_libraryId, compoundId, spectrumId);
			// A missing spectrum gives null, the same as a null value, so callers cannot tell the
			// two apart.
			if (null == spectrum) { return (null); }

			return (spectrum.IsNull(name) ? null : spectrum[name]);
		}

		/// <summary>
		/// Set the value of the specified property of the identified spectrum of the identified 
		/// compound.
		/// </summary>
		/// <param name="compoundId">The id of the compound which the spectrum belongs to.</param>
		/// <param name="spectrumId">The id of the spectrum which owns the property.</param>
		/// <param name="name">The name of the property.</param>
		/// <param name="value">The value of the specified property to be set.</param>
		/// <exception cref="InternalLibraryEditException">The identified spectrum cannot be found.</exception>
		public override void SetSpectrumProperty(int compoundId, int spectrumId, string name, object value)
		{
			// A missing spectrum is not checked and fails on the assignment below.
			LibraryDataSet.SpectrumRow spectrum = m_spectra.FindByLibraryIDCompoundIDSpectrumID(this.m_libraryId, compoundId, spectrumId);

			// Check if the column can accept null value if the value is null.
			if (null == value && spectrum.Table.Columns[name].AllowDBNull)
			{
				spectrum[name] = DBNull.Value;
			}
			else
			{
				spectrum[name] = value;
			}
		}

		/// <summary>
		/// Get the display index of the spectrum for display.
		/// </summary>
		/// <param name="compoundId">The compound which the spectrum belongs to.</param>
		/// <param name="spectrumId">The spectrum to find the index of.</param>
		/// <returns>
		/// The index of the specified spectrum of the identified compound if successful,
		/// otherwise -1.
		/// </returns>
		public override int SpectrumDisplayIndexOf(int compoundId, int spectrumId)
		{
			// A missing spectrum gives null, which returns the documented -1.
			LibraryDataSet.SpectrumRow spectrum = 
				m_spectra.FindByLibraryIDCompoundIDSpectrumID(this.m_libraryId, compoundId, spectrumId);
			if (null == spectrum) { return (-1); }

			// The index is taken within the parent compound's spectra, not within the whole
			// spectrum table.
			LibraryDataSet.CompoundRow compound = spectrum.CompoundRowParent;
			LibraryDataSet.SpectrumRow[] spectrumRowList = compound.GetSpectrumRows();

			// The result is -1 only if the row is not among its parent's children.
			int index = Array.IndexOf<LibraryDataSet.SpectrumRow>(spectrumRowList, spectrum);
			return (index);
		}

		/// <summary>
		/// Delete the specified spectrum of the compound with 
		/// the specified compound id and spectrum id.
		/// </summary>
		/// <param name="compoundId">The compound which the spectrum belongs to.</param>
		/// <param name="spectrumId">The id of the spectrum to be deleted under the compound with specified compound id.</param>
		/// <exception cref="InternalLibraryEditException">The identified spectrum cannot be found.</exception>
		public override void DeleteSpectrum(int compoundId, int spectrumId)
		{
			LibraryDataSet.SpectrumRow spectrum = m_spectra.FindByLibraryIDCompoundIDSpectrumID(this.m_libraryId, compoundId, spectrumId);
			// Removing a null row fails here when the spectrum cannot be found.
			m_spectra.RemoveSpectrumRow(spectrum);
		}

		/// <summary>
		/// Create a spectrum in the specified compound with the specified compound id 
		/// and spectrum id.
		/// </summary>
		/// <param name="compoundId">The compound which the spectrum belongs to.</param>
		/// <param name="spectrumId">The spectrum to be created.</param>
		/// <exception cref="InternalLibraryEditException">Failed to create the new spectrum.</exception>
		public override void NewSpectrum(int compoundId, int spectrumId)
		{
			// Create a new row in the SpectrumTable.
			//
			LibraryDataSet.SpectrumRow spectrum = m_spectra.NewSpectrumRow();
			// The library ID, compound ID and spectrum ID form the key; a duplicate key, or a
			// compound ID with no parent row, is rejected when the row is added.
			spectrum.LibraryID = this.m_libraryId;
			spectrum.CompoundID = compoundId;
			spectrum.SpectrumID = spectrumId;

			m_spectra.AddSpectrumRow(spectrum);
		}

		#endregion // Override Methods and Properties

#line hidden

		#region Variables

		/// <summary>
		/// The library ID for all compounds and spectra.
		/// <para>KNOWN_ISSUE: Data set only has one library.</para>
		/// </summary>
		private int m_libraryId;	
		/// <summary>
		/// The compound table (MSReferenceLibrary.Compound) which the library wraps up. 
		/// <para>
		/// KNOWN ISSUE: Changing library to have multiple libraries might breaks this table handling, 
		/// i.e. we should *NEVER* depends on the m_compounds only but the library ID as well.
		/// </para>
		/// </summary>
		private LibraryDataSet.CompoundDataTable m_compounds;
		/// <summary>
		/// The spectrum table (MSReferenceLibrary.Spectrum) which the library wraps up. 
		/// <para>
		/// KNOWN ISSUE: Changing library to have multiple libraries might breaks this table handling, 
		/// i.e. we should *NEVER* depends on the m_spectra only but the library ID as well.
		/// </para>
		/// </summary>
		private LibraryDataSet.SpectrumDataTable m_spectra;

		#endregion // Variables

#line default
	}
}
