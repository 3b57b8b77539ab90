/*
 * Builds a property descriptor for each column of the spectrum table in a LibraryDataSet, once per
 * converter, so a property grid showing a SpectrumObject lists those columns instead of the
 * object's reflected members.
 */
using System;
using System.Data;
using System.ComponentModel;
using Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.Utils;

namespace Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.Controls.PropertiesGrid
{
	#region SpectrumObjectConverter

	public sealed class SpectrumObjectConverter : TypeConverter
	{
		#region Constructor

		public SpectrumObjectConverter()
		{
			m_properties = new PropertyDescriptorCollection(null);
			// A fresh dataset is made only to read the column schema and is disposed once the
			// descriptors are built; the descriptors keep just names, types and flags.
			using(LibraryDataSet dt = new LibraryDataSet())
			{
				// For each colum in the library dataset, create a new PropertyDescriptor, and add it to the list of properties
				foreach(DataColumn col in dt.Spectrum.Columns)
				{
					// The UPlusAValues column gets no descriptor, so it never appears in the grid.
					if(!Object.ReferenceEquals(col, dt.Spectrum.UPlusAValuesColumn))
					{
						string sDisplayName = Utilities.GetColumnHeaderText(col.ColumnName);

						// The ID columns, the last-edit time and both Mz signature columns are
						// shown but cannot be edited.
						bool bReadOnly = 
							Object.ReferenceEquals(col, dt.Spectrum.LibraryIDColumn)       ||
							Object.ReferenceEquals(col, dt.Spectrum.CompoundIDColumn)      ||
							Object.ReferenceEquals(col, dt.Spectrum.SpectrumIDColumn)      ||
							Object.ReferenceEquals(col, dt.Spectrum.LastEditDateTimeColumn)||
							Object.ReferenceEquals(col, dt.Spectrum.MzSignatureBinWidthColumn) ||
							Object.ReferenceEquals(col, dt.Spectrum.MzSignatureColumn);

						m_properties.Add(new SpectrumObjectPropertyDescriptor(col.ColumnName, bReadOnly, col.DataType, sDisplayName, col.AllowDBNull));
					}
				}
			}
		}

		#endregion

		#region Public members

		// Indicates whether this converter supports expandable properties
		public override bool GetPropertiesSupported(ITypeDescriptorContext context) 
		{
			return true;
		}

		// Returns the collection of property descriptors created in the constructor
		public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context,
			object value, Attribute[] attributes)
		{
			// The same collection is returned for every value, and context, value and attributes
			// are ignored, so no filtering by attribute takes place.
			return m_properties;
		}

		#endregion

		#region Private members

		private const string CatDebug = "[DEBUG] SpectrumObjectConverter";

		private PropertyDescriptorCollection m_properties;

		#endregion
	}

	#endregion
}
