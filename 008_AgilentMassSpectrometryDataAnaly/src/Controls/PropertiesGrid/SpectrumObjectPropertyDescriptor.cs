/*
 * Describes one spectrum-table column as a property of SpectrumObject for a property grid. Reading
 * yields a SpectrumValues tied to the spectrum and the column name. Writing turns the value into a
 * command that runs through Utilities.ExecuteCommand against the grid control. Abundance and Mz
 * value columns, and columns that Utilities reports as spectrum-derived, are typed as
 * SpectrumValues and edited with SpectrumUITypeEditor. Other columns keep their column type, and
 * nullable primitive columns also get a converter that allows null.
 */
using System; 
using System.ComponentModel; 
using Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.Utils; 
using Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.TypeConverters;

namespace Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.Controls.PropertiesGrid 
{ 
	#region SpectrumObjectPropertyDescriptor 
	internal sealed partial class SpectrumObjectPropertyDescriptor : PropertyDescriptor 
	{ 
		#region Constructor 

		internal SpectrumObjectPropertyDescriptor(string name, bool readOnly, Type propertyType, string caption, bool nullable) : base(name, null) 
		{ 
			m_readonly = readOnly; 
			m_propertyType = propertyType; 
			m_caption = caption; 

			// Only a nullable primitive column, such as a nullable Int32, gets
			// AllowNullTypeConverter; strings and other non-primitive types keep the default
			// converter.
			if(nullable && propertyType.IsPrimitive)
			{
				m_converter = new AllowNullTypeConverter(propertyType);
			}
		} 

		#endregion 

		#region Public Members 

		public override string DisplayName 
		{ 
			get { return m_caption; } 
		} 

		public override bool CanResetValue(object component) 
		{ 
			return false; 
		} 

		public override Type ComponentType 
		{ 
			get { return typeof(SpectrumObject); } 
		} 

		public override object GetValue(object component) 
		{ 
			SpectrumObject spectrum = component as SpectrumObject; 

			if(spectrum == null)
			{
				return null;
			}

			object val = null;
                                    
			// Every column, peak data or not, yields a new SpectrumValues wrapper rather than the
			// stored value itself.
			val = new SpectrumValues(spectrum, Name); 

			return val; 
		} 

		public override bool IsReadOnly 
		{ 
			get { return m_readonly; } 
		} 

		public override Type PropertyType 
		{ 
			get 
			{ 
                // Peak and derived columns report SpectrumValues, which matches the object
                // GetValue returns and lets the custom editor from GetEditor apply.
                if (IsSpectrumProperty || IsSpectrumValues)
                {
                    return typeof(SpectrumValues);
                }

				return m_propertyType; 
			} 
		} 

		public override void ResetValue(object component) 
		{ 
		} 

        /// <summary>
        /// A value that is already a command is run as is; any other value is wrapped in
        /// SetSpectrumProperty for this spectrum's compound and spectrum IDs. Either way the change
        /// goes through ExecuteCommand. The shown value itself (the peak editor hands it back,
        /// having stored its peaks) changes nothing.
        /// </summary>
        public override void SetValue(object component, object value) 
        {
            System.Diagnostics.Trace.WriteLineIf(ts.TraceVerbose, "SetValue", CatVerbose);
            if (value is SpectrumValues)
                return;

            SpectrumObject spectrum = component as SpectrumObject; 

            Commands.CommandBase cmd = value as Commands.CommandBase;

            if (cmd == null)
                cmd = new Commands.SetSpectrumProperty(spectrum.UIContext.AppContext, spectrum.SpectrumKey.CompoundId, spectrum.SpectrumKey.SpectrumId, Name, value);

            Utilities.ExecuteCommand(spectrum.Control, cmd);
        } 

		public override bool ShouldSerializeValue(object component) 
		{ 
			return false; 
		} 
		#endregion 

		public override object GetEditor(Type editorBaseType)
		{
			if (this.IsSpectrumValues)
			{
				return SpectrumUITypeEditor.GetInstance();
			}
			else if (this.IsSpectrumProperty)
			{
				return SpectrumUITypeEditor.GetInstance();
			}

			// Other columns fall back to the editor the base descriptor picks for their type.
			return base.GetEditor (editorBaseType);
		}

		public override TypeConverter Converter
		{
			get
			{
				if(null != m_converter)
				{
					return m_converter;
				}

				return base.Converter;
			}
		}

		#region Private Members 
		private const string CatDebug = "[DEBUG] SpectrumObjectPropertyDescriptor"; 
		private const string CatVerbose = "[VERBOSE] SpectrumObjectPropertyDescriptor"; 

		private bool m_readonly; 
		private Type m_propertyType; 
		private string m_caption;
		private TypeConverter	m_converter = null;

		internal bool IsSpectrumValues 
		{ 
            get 
            {
                LibraryDataSet dt = Utilities.ReferenceDataSet;
                // The match is made by name against the reference dataset's abundance and Mz value
                // columns, so no per-spectrum dataset is needed.
                return dt.Spectrum.AbundanceValuesColumn.ColumnName == this.Name || dt.Spectrum.MzValuesColumn.ColumnName == this.Name;
            } 
		} 

        internal bool IsSpectrumProperty 
        { 
            get 
            {
                return Utilities.IsSpectrumDerivedColumn(Name);
            } 
        } 

		#endregion 
		} 
	#endregion 
} 
