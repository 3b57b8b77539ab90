/*
 * Reads the acquisition files kept in a sample's AcqData folder and copies their values into a new
 * Batch row. The constructor builds the sample folder path and records which of Sequence.xml and
 * sample_info.xml exist. LoadSampleInfo then creates a detached row with the given ids and fills
 * it, first from sample_info.xml and then from the last entry of Sequence.xml. It returns the row
 * without adding it to the table. Errors while reading sample_info.xml are logged and swallowed,
 * while errors from Sequence.xml reach the caller.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Xml;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    public partial class SequenceTable
    {

        #region Const
        /// <summary>
        /// These names are combined under the sample folder; for batch folder B and sample folder
        /// S1, the sequence file is B/S1/AcqData/Sequence.xml.
        /// </summary>
        public const string ACQ_DATA_DIR = "AcqData";
        public const string SEQUENCE_FILE = "Sequence.xml";
        public const string SAMPLE_INFO_FILE = "sample_info.xml";
        #endregion


        /// <summary>
        /// Kept so the sequence reader can fill DataPathName and DataFileName from the folder
        /// layout instead of from the file.
        /// </summary>
        private string m_batchDataDir;
        private string m_sampleDirName;
        private string m_sampleDirPath;
        /// <summary>
        /// Full path of the file, or null when the file was absent at construction; the Exists
        /// properties test for this null.
        /// </summary>
        private string m_sequenceFile;
        private string m_sampleInfoFile;

        /// <summary>
        /// Constructor of class SequenceTable
        /// </summary>
        public SequenceTable(string batchDataDir, string sampleDirName)
        {
            // Trace.Assert reports a failure to trace listeners and does not throw by itself, so a
            // null argument still reaches Path.Combine, which throws on null.
            Trace.Assert(batchDataDir != null && string.Empty != batchDataDir);
            Trace.Assert(sampleDirName != null && string.Empty != sampleDirName);
            m_batchDataDir = batchDataDir;
            m_sampleDirName = sampleDirName;
            m_sampleDirPath = Path.Combine(batchDataDir, sampleDirName);
            // File existence is checked only once, here; a file created or deleted later does not
            // change what LoadSampleInfo reads.
            InitAcqDataFilePaths(m_sampleDirPath);
        }

        public string SequenceFile
        {
            get { return m_sequenceFile; }
        }

        public bool SequenceFileExists
        {
            get { return (null != m_sequenceFile); }
        }

        public bool SampleInfoFileExists
        {
            get { return (null != m_sampleInfoFile); }
        }

        /// <summary>
        /// Add sample info of this sample into the whole batch dataset.
        /// </summary>
        public QuantitationDataSet.BatchRow LoadSampleInfo(BatchDataSet dataSet, short batchId, short sampleId)
        {
            Trace.Assert(null != dataSet);

            // Stays null when neither file exists, so callers must handle a null result.
            QuantitationDataSet.BatchRow sampleRow = null;

            if (this.SequenceFileExists || this.SampleInfoFileExists)
            {
                // The row is created from the table but is never added to it here; adding it is
                // left to the caller.
                sampleRow = dataSet.Batch.NewBatchRow();
                sampleRow.BatchID = batchId;
                sampleRow.SampleID = sampleId;

                //read sample_info.xml if exists
                if (this.SampleInfoFileExists)
                {
                    // sample_info.xml is read before Sequence.xml, so a column that both files
                    // set, such as Completed, can end up with the sequence value.
                    ReadItemsFromSampleInfoFile(sampleRow, m_sampleDirPath);
                }
                
                //read sequence.xml if exists
                if (this.SequenceFileExists)
                {
                    // Runs outside any try block, so an exception here leaves the caller with no
                    // row at all.
                    ReadItemsFromSequenceFile(dataSet, sampleRow);
                }
            }

            return sampleRow;
        }

        private void InitAcqDataFilePaths(string sampleDir)
        {
            //AcqData path
            string acqDataPath = Path.Combine(sampleDir, ACQ_DATA_DIR);
            // Without an AcqData folder both paths stay null, and LoadSampleInfo returns null.
            if (Directory.Exists(acqDataPath))
            {
                m_sequenceFile = Path.Combine(acqDataPath, SEQUENCE_FILE);
                if (!File.Exists(m_sequenceFile))
                    m_sequenceFile = null;

                m_sampleInfoFile = Path.Combine(acqDataPath, SAMPLE_INFO_FILE);
                if (!File.Exists(m_sampleInfoFile))
                    m_sampleInfoFile = null;
            }
        }

        /// <summary>
        /// Static, and given the sample folder, it rebuilds the file path itself instead of using
        /// the stored m_sampleInfoFile.
        /// </summary>
        private static void ReadItemsFromSampleInfoFile(
            QuantitationDataSet.BatchRow sampleRow, string sampleDataPath)
        {
            try
            {
                string sampleInfoFilePath = Path.Combine(
                    sampleDataPath, "AcqData/sample_info.xml");
                XmlDocument doc = new XmlDocument();
                // With no resolver set, external DTDs and entities referenced by the file are not
                // fetched.
                doc.XmlResolver = null;

                //sample_info.xml is read from incoming batch folder
                doc.Load(sampleInfoFilePath);

                //<root>
                //Find nodes like
                //<Attribute type="value" IsFixed="false">
                //<Attribute type="value" IsFixed="false">
                //<Name>AcqTime</Name>
                //<Name>Barcode</Name>
                //
                XmlNode root = doc.DocumentElement;
                // //Name matches Name elements at any depth, not just children of the root. Each
                // match reads its sibling Value through the parent node, and when a name appears
                // more than once the later one wins.
                XmlNodeList allChildNames = root.SelectNodes("//Name");

                foreach (XmlNode childName in allChildNames)
                {
                    //<Name>AcqTime</Name>
                    //<Value>2011-02-05 20:18:52</Value>
                    //<Name>Barcode</Name>
                    //<Value></Value>
                    //
                    if (childName.InnerText == "AcqTime")
                    {
                        string strAcqTime = XmlUtil.GetElementText(childName.ParentNode, "Value", true);
                        // A bad date is caught here, so the remaining names are still read.
                        try
                        {
                            sampleRow.AcqDateTime = DateTime.Parse(strAcqTime);
                        }
                        catch (Exception ex)
                        {
                            Trace.WriteLineIf(ts.TraceWarning,
                                "Failed to parse acq date time: " + ex.Message);
                        }
                    }
                    else if (childName.InnerText == "Barcode")
                    {
                        string strBarcode = XmlUtil.GetElementText(childName.ParentNode, "Value", true);
                        // An empty Barcode value leaves the column unchanged.
                        if (strBarcode != string.Empty)
                            sampleRow.Barcode = strBarcode;
                    }
                    else if (childName.InnerText == "RunCompletedFlag")
                    {
                        string strCompleted = XmlUtil.GetElementText(childName.ParentNode, "Value", false);
                        bool completed = false;
                        // Boolean.TryParse accepts True or False in any letter case; any other
                        // text leaves Completed unchanged.
                        if (strCompleted != string.Empty && Boolean.TryParse(strCompleted, out completed))
                            sampleRow.Completed = completed;
                    }
                    else if (childName.InnerText.StartsWith("Inj Vol"))
                    {
                        // Only this name is matched by prefix, so any name starting with Inj Vol
                        // sets InjectorVolume. Double.TryParse uses the current culture, so the
                        // decimal separator in the file must match that culture.
                        string strInjectorVol = XmlUtil.GetElementText(childName.ParentNode, "Value", true);
                        double injectorVol = 0;
                        if (strInjectorVol != string.Empty && Double.TryParse(strInjectorVol, out injectorVol))
                            sampleRow.InjectorVolume = injectorVol;
                    }
                    else if (childName.InnerText == "InstrumentName")
                    {
                        string strInstrumentName = XmlUtil.GetElementText(childName.ParentNode, "Value", true);
                        if (strInstrumentName != string.Empty)
                            sampleRow.InstrumentName = strInstrumentName;
                    }
                    else if (childName.InnerText == "OperatorName")
                    {
                        string strOperatorName = XmlUtil.GetElementText(childName.ParentNode, "Value", true);
                        if (strOperatorName != string.Empty)
                            sampleRow.AcqOperator = strOperatorName;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure to load or walk the file ends up here: a trace message is written
                // and the row keeps the fields set so far.
                Trace.WriteLineIf(ts.TraceWarning,
                    "Failed to read sample_info.xml: " + ex.Message);
            }
        }

        private void ReadItemsFromSequenceFile(BatchDataSet dataSet, QuantitationDataSet.BatchRow sampleRow)
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            // Not wrapped in a try block, so a missing or malformed file throws out of
            // LoadSampleInfo.
            doc.Load(m_sequenceFile);

            XmlNode root = doc.DocumentElement;
            // * selects only the element children of the root, one per sample entry; the last one
            // is taken as this sample.
            XmlNodeList sampleNodes = root.SelectNodes("*");
            if (sampleNodes.Count > 0)
            {
                //the last entry describes this sample
                XmlNode sampleNode = sampleNodes[sampleNodes.Count - 1];
                // If the last entry has the type Keyword, the row keeps only its batch and sample
                // ids and any values read from sample_info.xml.
                if (sampleNode != null && XmlUtil.GetElementText(sampleNode, "SampleType", false) != "Keyword")
                {
                    sampleRow.AcqMethodFileName = XmlUtil.GetElementText(sampleNode, "AcqMethodFileName", false);
                    sampleRow.AcqMethodPathName = XmlUtil.GetElementText(sampleNode, "AcqMethodPathName", false);
                    // Some columns are filled through XmlUtil.ElementToColumn with the column
                    // object; the others are filled by assigning the element text to the typed
                    // property.
                    XmlUtil.ElementToColumn(sampleRow, dataSet.Batch.BalanceOverrideColumn, sampleNode, "BalanceOverride");
                    sampleRow.Comment = XmlUtil.GetElementText(sampleNode, "Comment", false);
                    XmlUtil.ElementToColumn(sampleRow, dataSet.Batch.CompletedColumn, sampleNode, "Completed");
                    sampleRow.DAMethodFileName = XmlUtil.GetElementText(sampleNode, "DAMethodFileName", false);
                    sampleRow.DAMethodPathName = XmlUtil.GetElementText(sampleNode, "DAMethodPathName", false);
                    // The file name and path come from the folder layout given to the constructor,
                    // not from the sequence entry.
                    sampleRow.DataFileName = m_sampleDirName;
                    sampleRow.DataPathName = m_batchDataDir;
                    XmlUtil.ElementToColumn(sampleRow, dataSet.Batch.DilutionColumn, sampleNode, "Dilution");
                    XmlUtil.ElementToColumn(sampleRow, dataSet.Batch.DualInjectorColumn, sampleNode, "DualInjector");
                    XmlUtil.ElementToColumn(sampleRow, dataSet.Batch.DualInjectorExpectedBarcodeColumn, sampleNode, "DualInjectorExpectedBarcode");
                    XmlUtil.ElementToColumn(sampleRow, dataSet.Batch.DualInjectorVialColumn, sampleNode, "DualInjectorVial");
                    XmlUtil.ElementToColumn(sampleRow, dataSet.Batch.DualInjectorVolumeColumn, sampleNode, "DualInjectorVolume");
                    // These two columns are looked up by name in the row's table instead of
                    // through typed column properties.
                    XmlUtil.ElementToColumn(sampleRow, sampleRow.Table.Columns["EquilibrationTime"], sampleNode, "EquilibrationTime");
                    sampleRow.ExpectedBarcode = XmlUtil.GetElementText(sampleNode, "ExpectedBarcode", false);
                    XmlUtil.ElementToColumn(sampleRow, sampleRow.Table.Columns["InjectionsPerPosition"], sampleNode, "InjectionsPerPosition");
                    sampleRow.InstrumentType = XmlUtil.GetElementText(sampleNode, "InstrumentType", true);
                    sampleRow.LevelName = XmlUtil.GetElementText(sampleNode, "LevelName", false);
                    XmlUtil.ElementToColumn(sampleRow, dataSet.Batch.LockedColumn, sampleNode, "Locked");
                    sampleRow.MatrixSpikeGroup = XmlUtil.GetElementText(sampleNode, "MatrixSpikeGroup", false);
                    sampleRow.PlateCode = XmlUtil.GetElementText(sampleNode, "PlateCode", false);
                    sampleRow.PlatePosition = XmlUtil.GetElementText(sampleNode, "PlatePosition", false);
                    sampleRow.RackCode = XmlUtil.GetElementText(sampleNode, "RackCode", false);
                    sampleRow.RackPosition = XmlUtil.GetElementText(sampleNode, "RackPosition", false);
                    XmlUtil.ElementToColumn(sampleRow, dataSet.Batch.SampleAmountColumn, sampleNode, "SampleAmount");
                    sampleRow.SampleGroup = XmlUtil.GetElementText(sampleNode, "SampleGroup", false);
                    sampleRow.SampleInformation = XmlUtil.GetElementText(sampleNode, "SampleInformation", false);
                    sampleRow.SampleName = XmlUtil.GetElementText(sampleNode, "SampleName", false);
                    // When no SampleName was stored, the sample folder name is used instead.
                    if (sampleRow.IsSampleNameNull())
                        sampleRow.SampleName = m_sampleDirName;
                    sampleRow.SamplePosition = XmlUtil.GetElementText(sampleNode, "SamplePosition", false);
                    sampleRow.SamplePrepFileName = XmlUtil.GetElementText(sampleNode, "SamplePrepFileName", false);
                    sampleRow.SamplePrepPathName = XmlUtil.GetElementText(sampleNode, "SamplePrepPathName", false);
                    // The text is parsed into the SampleType enum and stored back as the enum's
                    // name, so the column holds the enum's spelling rather than the raw text from
                    // the file.
                    SampleType sampleType = Worklist.ParseSampleType(XmlUtil.GetElementText(sampleNode, "SampleType", false));
                    sampleRow.SampleType = sampleType.ToString();
                    XmlUtil.ElementToColumn(sampleRow, dataSet.Batch.SamplingDateTimeColumn, sampleNode, "SamplingDateTime");
                    XmlUtil.ElementToColumn(sampleRow, dataSet.Batch.SamplingTimeColumn, sampleNode, "SamplingTime");
                    XmlUtil.ElementToColumn(sampleRow, dataSet.Batch.TotalSampleAmountColumn, sampleNode, "TotalSampleAmount");
                    sampleRow.UserDefined = XmlUtil.GetElementText(sampleNode, "UserDefined", false);
                    sampleRow.UserDefined1 = XmlUtil.GetElementText(sampleNode, "UserDefined1", false);
                    sampleRow.UserDefined2 = XmlUtil.GetElementText(sampleNode, "UserDefined2", false);
                    sampleRow.UserDefined3 = XmlUtil.GetElementText(sampleNode, "UserDefined3", false);
                    sampleRow.UserDefined4 = XmlUtil.GetElementText(sampleNode, "UserDefined4", false);
                    sampleRow.UserDefined5 = XmlUtil.GetElementText(sampleNode, "UserDefined5", false);
                    sampleRow.UserDefined6 = XmlUtil.GetElementText(sampleNode, "UserDefined6", false);
                    sampleRow.UserDefined7 = XmlUtil.GetElementText(sampleNode, "UserDefined7", false);
                    sampleRow.UserDefined8 = XmlUtil.GetElementText(sampleNode, "UserDefined8", false);
                    sampleRow.UserDefined9 = XmlUtil.GetElementText(sampleNode, "UserDefined9", false);
                    XmlUtil.ElementToColumn(sampleRow, dataSet.Batch.VialColumn, sampleNode, "Vial");
                }
            }
        }
    }
}
