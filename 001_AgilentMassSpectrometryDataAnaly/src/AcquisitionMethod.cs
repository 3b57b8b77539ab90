using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Xml;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    /// <summary>
    /// Acquisition method of MS data acquisition. It contains information for each time segment.
    /// </summary>
    public class AcquisitionMethod
    {
        /// <summary>
        /// Directory and file names used to locate the method file under a sample directory.
        /// </summary>
        public const string AcqDataDirName = "AcqData";
        public const string AcqMethodDirPattern = "*.m";
        public const string AcqMethodFilePattern = "*.xml";
        public const string AcqMethodFileWithLC = "AcqMethod.xml";
        public const string AcqMethodSchemaFile = "qqqacqmethod.xsd";
        public const string AcqMethodWithLCSchemaFile = "acqmethod.xsd";
        public const string AcqMethodFileNamePattern = "qqqacqmethod";
        public const string AcqMethodFileName_GCQQQ = "qqqacqmethod.xml";
        /// <summary>
        /// LC-QQQ method files are matched by this substring, not by their whole name.
        /// </summary>
        public const string AcqMethodFileNamePattern_LCQQQ = "192_1";

        #region private variables

        /// <summary>
        /// Stays null until ReadFromFile succeeds, so XmlDataDoc and DataSet are only usable after
        /// that.
        /// </summary>
        private XmlDataDocument acqMethodDoc;
        private List<TimeSegment> timeSegments;
        private string acqMethodPath; // This usually is AcqData/*.m directory path

        #endregion

        #region constructors

        /// <summary>
        /// Initializes a new instance of the AcquisitionMethod class.
        /// </summary>
        public AcquisitionMethod()
        {
            this.timeSegments = new List<TimeSegment>();
        }

        #endregion

        #region methods

        /// <summary>
        /// Setup the acquisition path
        /// </summary>
        /// <param name="acqSampleDirPath">Acquisition sample directory path</param>
        public void SetAcquisitionPath(string acqSampleDirPath)
        {
            // Any failure to resolve the method file leaves the sample directory path itself.
            // File.Exists returns false for a directory, so IsAcquisitionMethodPresent then
            // reports false.
            try
            {
                // This also support multi-data-folders (*.d) in sample directory
                this.acqMethodPath = AcquisitionMethod.GetAcquisitionMethodFilePath(acqSampleDirPath);
            }
            catch (Exception)
            {
                // Fall back to search specified folder only
                this.acqMethodPath = acqSampleDirPath;
            }
        }

        /// <summary>
        /// Read acquisition method from file
        /// </summary>
        /// <param name="acqMethodPath">Path of the file</param>
        public void ReadFromFile(string acqMethodPath)
        {
            // Clearing first means that if the read fails, no segments from an earlier read
            // remain.
            this.timeSegments.Clear();

            try
            {
                DataSet methodDataSet = new DataSet();
                methodDataSet.Locale = CultureInfo.InvariantCulture;

                XmlReaderSettings readerSettings = new XmlReaderSettings();
                // DTDs are ignored and no resolver is set, so reading the file never fetches
                // external entities or schemas.
                readerSettings.DtdProcessing = DtdProcessing.Ignore;
                readerSettings.XmlResolver = null;
                using (XmlReader reader = XmlReader.Create(acqMethodPath, readerSettings))
                {
                    // The schema is inferred from the content, so the tables follow whatever
                    // elements the file holds.
                    methodDataSet.ReadXml(reader, XmlReadMode.InferSchema);
                }
                this.acqMethodDoc = new XmlDataDocument(methodDataSet);
                // The path is only updated after the whole read succeeds.
                this.acqMethodPath = acqMethodPath; // cache acq method file path

            }
            catch (Exception ex)
            {
                // Every failure, whether I/O or XML, surfaces as an ApplicationException whose
                // text includes the path and the inner message.
                throw new ApplicationException(
                    string.Format(CultureInfo.CurrentUICulture,
                        Properties.Resources.ErrMsg_FailedToReadAcqMethod, acqMethodPath, ex.Message));
            }
        }

        /// <summary>
        /// Set default ion polarity
        /// </summary>
        /// <param name="defaultPolarity">Default polarity</param>
        public void SetDefaultIonPolarity(IonPolarity defaultPolarity)
        {
            // Only Positive or Negative is applied. Segments must already be loaded, and only
            // elements still at Mixed are changed.
            if (defaultPolarity == IonPolarity.Negative || defaultPolarity == IonPolarity.Positive)
            {
                foreach (TimeSegment timeSegment in this.timeSegments)
                {
                    foreach (IScanElement scanElement in timeSegment.GetScanElements())
                    {
                        ((ScanElement)scanElement).SetDefaultIonPolarity(defaultPolarity);
                    }
                }
            }
        }

        /// <summary>
        /// Get acquisition method XML file path of specified sample
        /// </summary>
        /// <param name="acqSampleDirPath">Directory path of the sample</param>
        /// <returns>Path of acquisition method file</returns>
        public static string GetAcquisitionMethodFilePath(string acqSampleDirPath)
        {
            // The forward slash is accepted as a separator by the Windows file APIs.
            string acqDataDirPath = acqSampleDirPath + @"/" + AcqDataDirName;
            if (!Directory.Exists(acqDataDirPath))
            {
                throw new ApplicationException(
                    string.Format(CultureInfo.CurrentUICulture,
                        Properties.Resources.ErrMsg_AcqDataDirNotFound, acqDataDirPath));
            }

            // Under AcqData, there should be only one sub-directory which is a *.m directory
            DirectoryInfo acqDataDirInfo = new DirectoryInfo(acqDataDirPath);
            // There must be exactly one *.m directory; zero or several both throw.
            DirectoryInfo[] allMDirs = acqDataDirInfo.GetDirectories(AcqMethodDirPattern);
            if (allMDirs.Length == 0)
            {
                throw new ApplicationException(
                    string.Format(CultureInfo.CurrentUICulture,
                        Properties.Resources.ErrMsg_NoAcqMethodFound, acqDataDirPath));
            }

            if (allMDirs.Length > 1)
            {
                throw new ApplicationException(
                    string.Format(CultureInfo.CurrentUICulture,
                        Properties.Resources.ErrMsg_MultipleMethodsFound, acqDataDirPath));
            }

            // Under *.m, there should be only one acquisition method XML file
            // There should be multiple in LC-QQQ folder so need search
            string acqMethodFilePath = null;
            // If there is exactly one XML file it is taken whatever its name. With several, the
            // first file in enumeration order that matches either the GC or the LC name rule is
            // used.
            var acqMethodFiles = allMDirs[0].GetFiles(AcqMethodFilePattern);
            if (acqMethodFiles.Length == 1)
            {
                acqMethodFilePath = acqMethodFiles[0].FullName;
            }
            else if (acqMethodFiles.Length > 0)
            {
                // GC-QQQ has qqqacqmethod.xml, LC-QQQ has ....192_1....xml, but UI may not display full file names if they're too long, e.g.
                //      988UnitQuantification20110119055629f3192_1.4distributed.mtv.tut.98820110119055629.m.xml,32768
                foreach (var f in acqMethodFiles)
                {
                    if (f.Name == AcqMethodFileName_GCQQQ)
                    {
                        acqMethodFilePath = f.FullName;
                        break;
                    }
                    else if (f.Name.Contains(AcqMethodFileNamePattern_LCQQQ))
                    {
                        acqMethodFilePath = f.FullName;
                        break;
                    }
                }
            }

            // This throws if the *.m directory holds no XML files, or if none of several match.
            if (acqMethodFilePath == null)
            {
                throw new ApplicationException(
                    string.Format(CultureInfo.CurrentUICulture,
                        Properties.Resources.ErrMsg_AcqMethodFileNotFound, allMDirs[0]));
            }

            return acqMethodFilePath;
        }

        /// <summary>
        /// Get acquisition method XML file path (for a LC/MS/MS data) of specified sample
        /// </summary>
        /// <param name="acqSampleDirPath">Directory path of the sample</param>
        /// <returns>Path of acquisition method file</returns>
        public static string GetAcqMethodWithLC_FilePath(string acqSampleDirPath)
        {
            // Unlike GetAcquisitionMethodFilePath, this looks for a fixed file name directly under
            // AcqData.
            string acqDataDirPath = acqSampleDirPath + @"/" + AcqDataDirName;
            if (!Directory.Exists(acqDataDirPath))
            {
                throw new ApplicationException(
                    string.Format(CultureInfo.CurrentUICulture,
                        Properties.Resources.ErrMsg_AcqDataDirNotFound, acqDataDirPath));
            }

            // File should exist if LC/MS/MS device panel is installed
            string acqMethodFilePath = acqDataDirPath + "/" + AcqMethodFileWithLC;
            if (!File.Exists(acqMethodFilePath))
            {
                throw new ApplicationException(
                    string.Format(CultureInfo.CurrentUICulture,
                        Properties.Resources.ErrMsg_AcqMethodFileNotFound, acqDataDirPath));
            }

            return acqMethodFilePath;
        }

        /// <summary>
        /// Get all time segments
        /// </summary>
        /// <returns>An array of time segments</returns>
        public ITimeSegment[] GetTimeSegments()
        {
            // Returns a copy holding only the segments whose data was saved.
            return this.timeSegments.ToArray();
        }

        /// <summary>
        /// Get specified time segment
        /// </summary>
        /// <param name="timeSegmentIndex">Index of the time segment</param>
        /// <returns>A time segment</returns>
        public ITimeSegment GetTimeSegmentByIndex(int timeSegmentIndex)
        {
            // This matches the segment's Index value, not its position. It returns null for an
            // unknown index or for a segment that was not saved.
            foreach (TimeSegment ts in timeSegments)
            {
                if (ts.Index == timeSegmentIndex)
                {
                    return ts;
                }
            }

            return null;
        }

        /// <summary>
        /// Get all scans of a specified type
        /// </summary>
        /// <param name="scanType">Scan type</param>
        /// <returns>List of scan elements</returns>
        public List<IScanElement> GetScans(MSScanType scanType)
        {
            List<IScanElement> scanList = new List<IScanElement>();
            // The result is in segment order, then in each segment's own order.
            foreach (TimeSegment ts in this.timeSegments)
            {
                scanList.AddRange(ts.GetScanElements(scanType));
            }

            return scanList;
        }

        /// <summary>
        /// Get compound map instance
        /// </summary>
        /// <returns>Compound map</returns>
        public CompoundMap GetCompoundMap()
        {
            // A new map is built on every call from the segments currently loaded.
            return new CompoundMap(this);
        }

        #endregion

        #region properties

        public bool IsAcquisitionMethodPresent
        {
            get
            {
                // This checks the cached path, which is either the file read or the path set by
                // SetAcquisitionPath.
                return File.Exists(this.acqMethodPath);
            }
        }

        public XmlDataDocument XmlDataDoc
        {
            get { return this.acqMethodDoc; }
        }

        public DataSet DataSet
        {
            // Throws NullReferenceException before a successful ReadFromFile.
            get { return this.acqMethodDoc.DataSet; }
        }

        public string AcqMethodPath
        {
            get { return this.acqMethodPath; }
        }

        #endregion

        #region internal methods

        /// <summary>
        /// Segments are appended in the order the reader accepts them.
        /// </summary>
        internal void AddTimeSegment(TimeSegment timeSegment)
        {
            this.timeSegments.Add(timeSegment);
        }

        #endregion
    }
}
