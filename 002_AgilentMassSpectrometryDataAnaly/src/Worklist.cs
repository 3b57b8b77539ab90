using System;
using System.IO;
using System.Xml;
using System.Diagnostics;


namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
	/// <summary>
	/// Worklist is an ADS object that reads the params and sample 
	/// info from a worklist.xml file.
	/// </summary>
	public class Worklist
	{
		#region Variables

		/// <summary>
		/// The worklist stores booleans as text, with "-1" meaning true. Any other text, "0"
		/// included, reads as false.
		/// </summary>
		private const string YES = "-1";
		private const string NO = "0";
		private const string COMPLETED = "-1";

		// File location of the worklist
		string worklistFile;
		// Name of sample being read in a specific Worklist
		string sampleName;
		// Default paths from params section
		string defaultAcqMethodPath;
		string defaultDAMethodPath;
		string defaultDataPath;

		// Attribute ID's from the attribute information section
		// These ID's match to the ID's associated with each sample
		// data array
		int sampleAmountAttrID;
		int totalSampleAmountAttrID;
		int userDefinedAttrID;
		int userDefined1AttrID;
		int userDefined2AttrID;
		int userDefined3AttrID;
		int userDefined4AttrID;
		int userDefined5AttrID;
		int userDefined6AttrID;
		int userDefined7AttrID;
		int userDefined8AttrID;
		int userDefined9AttrID;
		int samplingDateTimeAttrID;
		int istdDilutionAttrID;
		int expectedBarcodeAttrID;

		#endregion

		/// <summary>
		/// The simple Public constructor.
		/// </summary>
		/// <param name="sampleName">name of the sample in the Worklist.xml file</param>
		/// <param name="worklistFile">name of the Worklist.xml file</param>
		public Worklist( string sampleName, string worklistFile )
		{
			// Both the sample name and the worklist path must be non-empty. The path is resolved
			// only when LoadSampleInfo runs.
			Trace.Assert( sampleName != null && String.Empty != sampleName );
			Trace.Assert( worklistFile != null && String.Empty != worklistFile );

			this.sampleName = sampleName;
			this.worklistFile = worklistFile;
		}

		#region Properties

		/// <summary>
		/// Gets the value of the worklist fully qualified path.
		/// </summary>
		public string WorklistFile
		{
			get { return worklistFile; }
		}

		/// <summary>
		/// Gets the value of sample name.
		/// </summary>
		public string SampleName
		{
			get { return sampleName; }
		}
		#endregion

		#region Public Methods

		/// <summary>
		/// Load a specific sample info from a worklist, and store it in a row of batch table.
		/// </summary>
		/// <param name="dataSet">Quant Batch dataset</param>
		/// <param name="batchId">a unique path ID of the loaded worklist.xml file</param>
		/// <param name="sampleId">a unqiue sample ID in the worklist.xml file</param>
		/// <returns></returns>
		public QuantitationDataSet.BatchRow LoadSampleInfo( BatchDataSet dataSet, short batchId, short sampleId )
		{
			// The header IDs read from the file are stored in fields, so a second call with
			// another file replaces them before any sample data is parsed.
			Trace.Assert( !( null == dataSet ) );

			QuantitationDataSet.BatchRow sampleRow = null;

			XmlDocument xmldoc = new XmlDocument();
			// With no resolver, DTDs and external entities named in the worklist are not fetched
			// while the file loads.
			xmldoc.XmlResolver = null;
			xmldoc.Load( worklistFile );

			XmlNode root = xmldoc.DocumentElement;

			// read paths for the specified worklist, and store in member data.
			ReadDefaultPaths( root );

			// read the custom attribute ID's for each top level column in the ADS tables.
			// these are used for parsing the custom data attributes later.
			ReadCustomAttributeIDs( root );

			XmlNodeList sampleNodeList = root.SelectNodes( "//SampleInfo" );
			// With no SampleInfo element the method returns null. NewBatchRow does not add the row
			// to the Batch table, so the caller owns adding it.
			if( sampleNodeList.Count > 0 )
			{
				// Only the last sample info node in the list is used.
				XmlNode sampleNode = sampleNodeList[sampleNodeList.Count-1];

				// create a quant batch level id to distiguish a sample ID from other worklist
				sampleRow = dataSet.Batch.NewBatchRow();
				sampleRow.BatchID = batchId;
				sampleRow.SampleID = sampleId;

				// parse the sample node

				string acqMethod = GetElementText( sampleNode, "AcqMethod" );
				// The Params default is used unless the sample's AcqMethod carries its own
				// directory. A bare file name keeps the default path.
				sampleRow.AcqMethodPathName = defaultAcqMethodPath;
				if( null != acqMethod && String.Empty != acqMethod )
				{
					string acqMethodDir = Path.GetDirectoryName( acqMethod );
					if( String.Empty != acqMethodDir )
					{
						sampleRow.AcqMethodPathName = acqMethodDir;
					}
				}
				// Path.GetFileName returns null for null, so a missing AcqMethod leaves the file
				// name null.
				sampleRow.AcqMethodFileName = Path.GetFileName( acqMethod );

				sampleRow.BalanceOverride = GetElementText( sampleNode, "BalanceType" );

				sampleRow.Barcode = GetElementText( sampleNode, "Barcode" );

				sampleRow.Comment = GetElementText( sampleNode, "Description" );

				string daMethod = GetElementText( sampleNode, "DAMethod" );
				// Same rule as the acquisition method: only an explicit directory in DAMethod
				// replaces the Params default.
				sampleRow.DAMethodPathName = defaultDAMethodPath;
				if( null != daMethod && String.Empty != daMethod )
				{
					string daMethodDir = Path.GetDirectoryName( daMethod );
					if( String.Empty != daMethodDir )
					{
						sampleRow.DAMethodPathName = daMethodDir;
					}
				}
				sampleRow.DAMethodFileName = Path.GetFileName( daMethod );

				sampleRow.DataFileName = sampleName;
				// DataPathName is three levels up from the worklist file. For
				// C:\Data\S1.d\AcqData\worklist.xml the steps give C:\Data\S1.d\AcqData, then
				// C:\Data\S1.d, then C:\Data.
				sampleRow.DataPathName = Path.GetDirectoryName( Path.GetDirectoryName( Path.GetDirectoryName( worklistFile ) ) );

				XmlUtil.ElementToColumn( sampleRow, sampleRow.Table.Columns["Dilution"], sampleNode, "DilutionFactor" );

				XmlUtil.ElementToColumn( sampleRow, sampleRow.Table.Columns["EquilibrationTime"], sampleNode, "EquilibrationTime" );

				XmlUtil.ElementToColumn( sampleRow, sampleRow.Table.Columns["InjectorVolume"], sampleNode, "InjectionVolume" );

				XmlUtil.ElementToColumn( sampleRow, sampleRow.Table.Columns["InjectionsPerPosition"], sampleNode, "InjectionsPerLocation" );

				// Read the instrument name from the sample directory one level above
				// the worklist file's directory.
				string directory = Path.GetDirectoryName( worklistFile );
				// sampleDir is the parent of the worklist's folder. In the example above that is
				// C:\Data\S1.d, and the instrument, type and operator are all read from it.
				string sampleDir = Path.GetFullPath(directory+ "/..");
				sampleRow.InstrumentName = ArcherUtil.ReadInstrumentName( sampleDir );

				// Get Instrument Type
				sampleRow.InstrumentType = ArcherUtil.ReadInstrumentType( sampleDir );

				// Get operator
                sampleRow.AcqOperator = ArcherUtil.ReadOperatorName(sampleDir);

				// This is used to setup a calibration level in the calibration database
				sampleRow.LevelName = null;
				XmlNode levelNode = sampleNode.SelectSingleNode( "CalibLevelName" );
				if( null != levelNode )
				{
					if( null != levelNode.InnerText )
					{
						sampleRow.LevelName = levelNode.InnerText;
					}
				}

				XmlNode lockNode = sampleNode.SelectSingleNode( "SampleLockedRunMode" );
				// Locked is assigned only when the element exists. Otherwise the column keeps its
				// default.
				if( null != lockNode )
				{
					sampleRow.Locked = ( YES == lockNode.InnerText );
				}

				sampleRow.MatrixSpikeGroup = GetElementText( sampleNode, "MatrixSpikeGroup" );

				sampleRow.PlateCode = GetElementText( sampleNode, "PlateCode" );

				sampleRow.PlatePosition = GetElementText( sampleNode, "PlatePosition" );

				sampleRow.RackCode = GetElementText( sampleNode, "RackCode" );

				sampleRow.RackPosition = GetElementText( sampleNode, "RackPosition" );

				sampleRow.SampleInformation = GetElementText( sampleNode, "SampleInformation" );

				sampleRow.SampleName = GetElementText( sampleNode, "Name" );
				// By default, always fill in the sample directory name if Name is blank.
				if ( sampleRow.IsSampleNameNull() )
				{
					// A blank Name falls back to the last segment of sampleDir, so the example
					// above gives "S1.d".
					sampleRow.SampleName = Path.GetFileName( sampleDir );
				}

				sampleRow.SamplePosition = GetElementText( sampleNode, "SamplePosition" );

				sampleRow.SampleGroup = GetElementText( sampleNode, "SampleGroup" );

				SampleType sampleType = ParseSampleType( GetElementText( sampleNode, "SampleType" ) );
				sampleRow.SampleType = sampleType.ToString();

				sampleRow.TrayName = GetElementText( sampleNode, "TrayName" );

				// These run after SampleName is set, so their trace messages can name the sample.
				ParseAcqDateTime( sampleRow, sampleNode );
				ParseCompletedFlag( sampleRow, sampleNode );
				ParseCustomAttributes( sampleRow, sampleNode );
			}

			return sampleRow;
		}
		#endregion

		#region Private Methods

		/// <summary>
		/// Read Params section for all default paths
		/// </summary>
		/// <param name="root">Top level Worklist XmlNode</param>
		private void ReadDefaultPaths( XmlNode root )
		{
			// All three defaults stay null if Params or its children are absent.
			XmlNode paramsNode = root.SelectSingleNode( "WorklistInfo/Params" );
			if ( null != paramsNode )
			{			
				defaultAcqMethodPath = GetElementText( paramsNode, "AcqMethodPath" );
				defaultDAMethodPath = GetElementText( paramsNode, "DAMethodPath" );
				XmlNode dataFileNode = paramsNode.SelectSingleNode( "DataFileName" );
				if ( null != dataFileNode )
				{
					defaultDataPath = GetElementText( dataFileNode, "DefaultPath" );
				}
			}
		}

		/// <summary>
		/// Reads the operator name from the params node.
		/// </summary>
		/// <param name="root">XMLNode containing the ParamsNode</param>
		/// <returns>Operator name or null</returns>
		private string ReadOperatorName ( XmlNode root )
		{
			string value = null;
			XmlNode paramsNode = root.SelectSingleNode( "//Params" );
			if ( null != paramsNode )
			{
				value = GetElementText( paramsNode, "OperatorName" );
				if ( "" == value )
				{
					value = null;
				}
			}
			return value;
		}
		#endregion

		#region Static Methods

		private static string GetElementText( XmlNode parentNode, string elementName )
		{
			string elementText = null;
			try
			{
				elementText = XmlUtil.GetElementText( parentNode, elementName, false );
			}
			catch ( Exception )
			{
				// Any failure inside XmlUtil.GetElementText is rethrown as an invalid-worklist
				// error naming the file, element and parent. The original exception is not kept.
				throw new ApplicationException( String.Format(
					ExceptionMessages.InvalidWorklist_ElementNotFound, 
					parentNode.BaseURI,
					elementName, 
					parentNode.Name));
			}
			return elementText;
		}

		/// <summary>
		/// Matching is exact and case-sensitive. Any unrecognised or null name yields Unknown.
		/// </summary>
		internal static SampleType ParseSampleType( string sampleTypeName )
		{
			SampleType st = SampleType.Unknown;
			if ( SampleType.Unknown.ToString() == sampleTypeName )
			{
				st = SampleType.Unknown;
			}
			else if ( SampleType.Calibration.ToString() == sampleTypeName )
			{
				st = SampleType.Calibration;
			}
			else if ( SampleType.CCIfOutOfControl.ToString() == sampleTypeName )
			{
				st = SampleType.CCIfOutOfControl;
			}

			if ( SampleType.ISTDResponse.ToString() == sampleTypeName )
			{
				st = SampleType.ISTDResponse;
			}
			else if ( SampleType.SystemSuitability.ToString() == sampleTypeName )
			{
				st = SampleType.SystemSuitability;
			}
			else if ( SampleType.Blank.ToString() == sampleTypeName )
			{
				st = SampleType.Blank;
			}
			else if ( SampleType.MatrixBlank.ToString() == sampleTypeName )
			{
				st = SampleType.MatrixBlank;
			}
			else if ( SampleType.Sample.ToString() == sampleTypeName )
			{
				st = SampleType.Sample;
			}
			else if ( SampleType.External.ToString() == sampleTypeName )
			{
				st = SampleType.External;
			}
			else if ( SampleType.QualityControl.ToString() == sampleTypeName )
			{
				st = SampleType.QualityControl;
			}
			else if ( SampleType.ContinuingCalibration.ToString() == sampleTypeName ||
				Properties.Resources.Alternate_CC_Sample_Type_String == sampleTypeName )
			{
				st = SampleType.ContinuingCalibration;
			}
			return st;
		}

		private static void ParseAcqDateTime( QuantitationDataSet.BatchRow sampleRow,
			XmlNode sampleInfoNode )
		{
			XmlNode textNode = sampleInfoNode.SelectSingleNode( "AcqTime" );
			if ( null != textNode && null != textNode.InnerText )
			{
				try
				{
					// DateTime.Parse follows the current culture, so the same text can parse
					// differently on machines with other regional settings. On failure the column
					// stays unset and only a warning is traced.
					sampleRow.AcqDateTime = DateTime.Parse( textNode.InnerText );
				}
				catch ( Exception e )
				{
                    Trace.WriteLineIf(ts.TraceWarning,
						"Failed to parse Worklist AcqDateTime = " + textNode.InnerText +
						" for sample " + ( sampleRow.IsSampleNameNull() ? String.Empty : sampleRow.SampleName ) +
						": " + e.Message );
				}
			}
			else
			{
				Trace.WriteLineIf( ts.TraceWarning, "AcqDateTime element not found in Worklist for sample " +
					( sampleRow.IsSampleNameNull() ? String.Empty : sampleRow.SampleName ) );
			}
		}

		private static void ParseCompletedFlag( QuantitationDataSet.BatchRow sampleRow,
			XmlNode sampleInfoNode )
		{
			XmlNode textNode = sampleInfoNode.SelectSingleNode( "RunCompletedFlag" );
			if ( null != textNode && null != textNode.InnerText )
			{
				// Only the exact text "-1" marks the run completed. A missing element leaves
				// Completed unset.
				sampleRow.Completed = ( COMPLETED == textNode.InnerText );
			}
			else
			{
                Trace.WriteLineIf(ts.TraceWarning, "RunCompletedFlag element not found in Worklist for sample " +
					( sampleRow.IsSampleNameNull() ? String.Empty : sampleRow.SampleName ) );
			}
		}

		/// <summary>
		/// Reads the attribute IDs for each of the top level worklist columns.
		/// </summary>
		/// <param name="root">XMLNode containing the worklist</param>
		private void ReadCustomAttributeIDs( XmlNode root )
		{
			// -1 marks a header the worklist does not have, so no sample data array matches it.
			sampleAmountAttrID = totalSampleAmountAttrID = userDefinedAttrID = userDefined1AttrID =
				userDefined2AttrID = userDefined3AttrID = userDefined4AttrID = userDefined5AttrID =
				userDefined6AttrID = userDefined7AttrID = userDefined8AttrID = userDefined9AttrID =
				samplingDateTimeAttrID = istdDilutionAttrID = expectedBarcodeAttrID = -1;
			XmlNodeList attributeNodeList = root.SelectNodes( "WorklistInfo/AttributeInformation/Attributes" );
			// For the old worklist files with sample custom columns
			// there may not have any attribute information.
			if ( 0 < attributeNodeList.Count )
			{
				string headerName;
				foreach( XmlNode attributeNode in attributeNodeList )
				{
					headerName = GetElementText( attributeNode, "HeaderName" );
					// Header names are compared with resource strings. Headers that match none are
					// ignored, and a repeated header overwrites the earlier ID.
					if ( Properties.Resources.AttrID_SampleAmount == headerName )
					{
						// -1 is stored when the AttributeID text is missing or not an integer.
						sampleAmountAttrID = ParseAttributeID( attributeNode, headerName, -1 );
					}
					else if ( Properties.Resources.AttrID_TotalSampleAmount == headerName )
					{
						totalSampleAmountAttrID = ParseAttributeID( attributeNode, headerName, -1 );
					}
					else if ( Properties.Resources.AttrID_UserDefined == headerName )
					{
						userDefinedAttrID = ParseAttributeID( attributeNode, headerName, -1 );
					}
					else if ( Properties.Resources.AttrID_UserDefined1 == headerName )
					{
						userDefined1AttrID = ParseAttributeID( attributeNode, headerName, -1 );
					}
					else if ( Properties.Resources.AttrID_UserDefined2 == headerName )
					{
						userDefined2AttrID = ParseAttributeID( attributeNode, headerName, -1 );
					}
					else if ( Properties.Resources.AttrID_UserDefined3 == headerName )
					{
						userDefined3AttrID = ParseAttributeID( attributeNode, headerName, -1 );
					}
					else if ( Properties.Resources.AttrID_UserDefined4 == headerName )
					{
						userDefined4AttrID = ParseAttributeID( attributeNode, headerName, -1 );
					}
					else if ( Properties.Resources.AttrID_UserDefined5 == headerName )
					{
						userDefined5AttrID = ParseAttributeID( attributeNode, headerName, -1 );
					}
					else if ( Properties.Resources.AttrID_UserDefined6 == headerName )
					{
						userDefined6AttrID = ParseAttributeID( attributeNode, headerName, -1 );
					}
					else if ( Properties.Resources.AttrID_UserDefined7 == headerName )
					{
						userDefined7AttrID = ParseAttributeID( attributeNode, headerName, -1 );
					}
					else if ( Properties.Resources.AttrID_UserDefined8 == headerName )
					{
						userDefined8AttrID = ParseAttributeID( attributeNode, headerName, -1 );
					}
					else if ( Properties.Resources.AttrID_UserDefined9 == headerName )
					{
						userDefined9AttrID = ParseAttributeID( attributeNode, headerName, -1 );
					}
					else if ( Properties.Resources.AttrID_SamplingDateTime == headerName )
					{
						samplingDateTimeAttrID = ParseAttributeID( attributeNode, headerName, -1 );
					}
					else if ( Properties.Resources.AttrID_ISTDDilution == headerName )
					{
						istdDilutionAttrID = ParseAttributeID( attributeNode, headerName, -1 );
					}
					else if ( Properties.Resources.AttrID_ExpectedBarcode == headerName )
					{
						expectedBarcodeAttrID = ParseAttributeID( attributeNode, headerName, -1 );
					}
				}
			}
		}

		/// <summary>
		/// Never throws for a bad ID. Missing elements and parse errors are traced and defaultValue
		/// is returned, so callers pick a sentinel that tells failure apart.
		/// </summary>
		private int ParseAttributeID( XmlNode attributeNode, string columnHeader,
			int defaultValue )
		{
			int attrID = defaultValue;
			try
			{
				string idStr = GetElementText( attributeNode, "AttributeID" );
				// int.Parse throws on null, empty or out-of-range text. The catch turns each of
				// these into defaultValue.
				attrID = int.Parse( idStr );
			}
			catch( Exception e )
			{
				Trace.WriteLineIf( ts.TraceWarning, "Failed to parse " +
					columnHeader + " AttributeID: " +  e.Message );
			}
			return attrID;
		}

		/// <summary>
		/// Parse out the custom attributes for a sample data array.
		/// A custom attribute is one where the attribute ID is unique
		/// to the Data analysis system.
		/// </summary>
		/// <param name="sampleRow">Quant batch file table where to write the sample data</param>
		/// <param name="sampleNode">Worklist sample XML Node</param>
		private void ParseCustomAttributes( QuantitationDataSet.BatchRow sampleRow, 
			XmlNode sampleNode )
		{
			// Label in a sample data element that holds the attribute ID
			string sampleDataArrayNodeName = "SampleDataArray";
			XmlNodeList sampleDataArrayNodeList = sampleNode.SelectNodes( sampleDataArrayNodeName );
			// -2 is kept apart from the -1 that ReadCustomAttributeIDs stores for an unparsable
			// header ID. A SampleDataArray whose own ID fails to parse is skipped here and never
			// matched against such a header.
			int defaultValue = -2;
			foreach( XmlNode sampleDataArrayNode in sampleDataArrayNodeList )
			{
				int attrID = ParseAttributeID( sampleDataArrayNode, sampleDataArrayNodeName, defaultValue );
				// Each array sets at most one column, the first ID match in the chain below.
				// Several arrays carrying the same ID overwrite each other, and the last one wins.
				if ( defaultValue != attrID )
				{
					string value = GetElementText( sampleDataArrayNode, "DataValue" );
					string sampleName = sampleRow.DataFileName;
					// An empty or missing DataValue leaves the column as NewBatchRow created it.
					// It does not clear it.
					if( null != value && String.Empty != value )
					{
						if ( sampleAmountAttrID == attrID )
						{
							try
							{
								// The parse errors below are only traced, so one bad custom value
								// never stops the rest of the sample from loading.
								sampleRow.SampleAmount = Double.Parse( value );
							}
							catch ( Exception e )
							{
                                Trace.WriteLineIf(ts.TraceWarning,
									"Failed to parse custom attribute Sample Amount = " + value +
									" for sample " + sampleName + ": " + e.Message );
							}
						}
						else if ( totalSampleAmountAttrID == attrID )
						{
							try
							{
								sampleRow.TotalSampleAmount = Double.Parse( value );
							}
							catch ( Exception e )
							{
                                Trace.WriteLineIf(ts.TraceWarning,
									"Failed to parse custom attribute Total Sample Amount = " + value +
									" for sample " + sampleName + ": " + e.Message );
							}
						}
						else if ( userDefinedAttrID == attrID )
						{
							sampleRow.UserDefined = value;
						}
						else if ( userDefined1AttrID == attrID )
						{
							sampleRow.UserDefined1 = value;
						}
						else if ( userDefined2AttrID == attrID )
						{
							sampleRow.UserDefined2 = value;
						}
						else if ( userDefined3AttrID == attrID )
						{
							sampleRow.UserDefined3 = value;
						}
						else if ( userDefined4AttrID == attrID )
						{
							sampleRow.UserDefined4 = value;
						}
						else if ( userDefined5AttrID == attrID )
						{
							sampleRow.UserDefined5 = value;
						}
						else if ( userDefined6AttrID == attrID )
						{
							sampleRow.UserDefined6 = value;
						}
						else if ( userDefined7AttrID == attrID )
						{
							sampleRow.UserDefined7 = value;
						}
						else if ( userDefined8AttrID == attrID )
						{
							sampleRow.UserDefined8 = value;
						}
						else if ( userDefined9AttrID == attrID )
						{
							sampleRow.UserDefined9 = value;
						}
						else if ( samplingDateTimeAttrID == attrID )
						{
							try
							{
								sampleRow.SamplingDateTime = DateTime.Parse( value );
							}
							catch ( Exception e )
							{
                                Trace.WriteLineIf(ts.TraceWarning,
									"Failed to parse custom attribute SamplingDateTime = " + value +
									" for sample " + sampleName + ": " + e.Message );
							}
						}
						else if ( istdDilutionAttrID == attrID )
						{
							try
							{
								sampleRow.ISTDDilution = Double.Parse( value );
							}
							catch ( Exception e )
							{
                                Trace.WriteLineIf(ts.TraceWarning,
									"Failed to parse custom attribute ISTD Dilution = " + value +
									" for sample " + sampleName + ": " + e.Message );
							}
						}
						else if ( expectedBarcodeAttrID == attrID )
						{
							sampleRow.ExpectedBarcode = value;
						}
					}
				}
			}
		}
		#endregion
	}
}
