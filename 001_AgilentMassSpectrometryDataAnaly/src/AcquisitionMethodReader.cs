/*
 * Builds the time segments and scan elements of an AcquisitionMethod from its XML file, and
 * answers scan time and m/z range queries from the same loaded document. ReadFromSample finds and
 * loads the method file through the wrapped AcquisitionMethod. It then walks each timeSegment
 * node, creates one scan element per scanElement node according to its scan segment's scanType,
 * links segment end times, and adds only segments marked as saved. ReadScanTimeAndRange searches
 * the XML document again rather than the built segments, so that document must be loaded first. A
 * missing required element surfaces as an ApplicationException from GetElementText.
 */
using System;
using System.Globalization;
using System.Xml;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    /// <summary>
    /// This class provides functionalities to read acquisition parameters
    /// </summary>
    public class AcquisitionMethodReader : IDisposable
    {
        private const string CatBase = "AcquisitionMethodReader";
        private const string CatError = "[ERROR] " + AcquisitionMethodReader.CatBase;
        private const string CatVerbose = "[VERBOSE] " + AcquisitionMethodReader.CatBase;

        /// <summary>
        /// Shared with the caller: segments are added to this instance, and its loaded XML is
        /// reused by ReadScanTimeAndRange. After Dispose it is null, and both public methods can no
        /// longer be used.
        /// </summary>
        private AcquisitionMethod acqMethod;

        /// <summary>
        /// Initializes a new instance of the AcquisitionMethodReader class.
        /// </summary>
        /// <param name="acqMethod">Acquisition method</param>
        public AcquisitionMethodReader(AcquisitionMethod acqMethod)
        {
            this.acqMethod = acqMethod;
        }

        /// <summary>
        /// Destructor that will optimally be called by the GC instead of forcing Dispose
        /// </summary>
        ~AcquisitionMethodReader()
        {
            // The finalizer passes false, which does no work, because the only state is a managed
            // reference.
            this.Dispose(false);
        }

        #region implement IDispose interface

        /// <summary>
        /// Dispose pattern for instance clean-up
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Only drops the reference to the acquisition method. The method object is neither
        /// disposed nor cleared, so segments already added stay with it.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.acqMethod != null)
                {
                    this.acqMethod = null;
                }
            }
        }

        #endregion

        #region methods

        /// <summary>
        /// Read acquisition method information from sample
        /// </summary>
        /// <param name="acqSampleDirPath">Directory path of the sample</param>
        public void ReadFromSample(string acqSampleDirPath)
        {
            // Get acq method file path
            string acqMethodFilePath = AcquisitionMethod.GetAcquisitionMethodFilePath(acqSampleDirPath);

            // Read acquisition method from acq file path
            this.acqMethod.ReadFromFile(acqMethodFilePath);

            #region read each time segment and its scans
            // ReadFromFile, called above, clears the method's segment list first, so calling
            // ReadFromSample again replaces the segments instead of appending to them. The XPath
            // finds timeSegments elements at any depth below the root and takes their timeSegment
            // children in document order, which is the order end times are linked in.
            XmlNode rootNode = this.acqMethod.XmlDataDoc.DocumentElement;
            XmlNodeList timeSegmentNodeList = rootNode.SelectNodes("descendant::timeSegments/timeSegment");
            TimeSegment prevTS = null;
            foreach (XmlNode timeSegmentNode in timeSegmentNodeList)
            {
                // The index element must exist, or GetElementText throws an ApplicationException,
                // and it must be an integer in invariant format, or int.Parse throws. startTime is
                // read through ScanElement's helper, which returns null for a missing element, so
                // double.Parse then throws.
                int timeSegmentIndex = int.Parse(
                    AcquisitionMethodReader.GetElementText(timeSegmentNode, "index"),
                    CultureInfo.InvariantCulture);
                double startTime = ScanElement.ParseElementAsDouble(timeSegmentNode, "startTime");
                
                var timeSegment = new TimeSegment(timeSegmentIndex, startTime);
                // Scan elements are built before the saved check, so every segment's scan XML is
                // parsed, and must be valid, even if the segment is dropped afterwards.
                AcquisitionMethodReader.ReadScanElements(timeSegmentNode, timeSegment);

                // Each segment ends where the next one in document order starts, and the last ends
                // at double.MaxValue, which is set after the loop. Example: start times 0, 5 and
                // 12 give end times 5, 12 and MaxValue. prevTS follows every segment, including
                // unsaved ones, so a saved segment followed by an unsaved one ends at the unsaved
                // one's start.
                if (prevTS != null)
                {
                    prevTS.SetEndTime(timeSegment.StartTime);
                }
                prevTS = timeSegment;

                // Only add isDataSaved is true - exclude any scan in the time segment if it's not used for quant
                var dataSavedNode = timeSegmentNode.SelectSingleNode("isDataSaved");
                // The comparison is exact and case-sensitive: a missing isDataSaved element, or
                // text such as "True", excludes the segment.
                if (dataSavedNode != null && dataSavedNode.InnerText == "true")
                {
                    this.acqMethod.AddTimeSegment(timeSegment);
                }
            }
            // prevTS is null only when no timeSegment nodes were found, in which case no segments
            // are added.
            if (prevTS != null)
            {
                prevTS.SetEndTime(double.MaxValue);
            }

            #endregion
        }

        /// <summary>
        /// Every scanElement under a scan segment gets the type named by that segment's scanType.
        /// MRM and DynamicMRM both map to MRMScanElement, and the SIM and single-quad types pass
        /// true for MS1 and false for MS2. Any other scanType adds nothing and raises no error.
        /// </summary>
        private static void ReadScanElements(XmlNode timeSegmentNode, TimeSegment timeSegment)
        {
            XmlNodeList scanSegmentNodeList = timeSegmentNode.SelectNodes("scanSegments/scanSegment");
            foreach (XmlNode scanSegmentNode in scanSegmentNodeList)
            {
                XmlNodeList scanElementNodeList = scanSegmentNode.SelectNodes("scanElements/scanElement");
                // A scan segment without a scanType element makes GetElementText throw, even when
                // the segment has no scan elements.
                string scanType = AcquisitionMethodReader.GetElementText(scanSegmentNode, "scanType");
                foreach (XmlNode scanElementNode in scanElementNodeList)
                {
                    // Exclude MS1Scan and MS2Scan in MRM mode
                    if ("MRM" == scanType || "DynamicMRM" == scanType)
                    {
                        timeSegment.AddScanElement(new MRMScanElement(scanElementNode));
                    }
                    else if ("NeutralLoss" == scanType)
                    {
                        timeSegment.AddScanElement(new NeutralLossScanElement(scanElementNode));
                    }
                    else if ("NeutralGain" == scanType)
                    {
                        timeSegment.AddScanElement(new NeutralGainScanElement(scanElementNode));
                    }
                    else if ("PrecursorIon" == scanType)
                    {
                        timeSegment.AddScanElement(new PrecursorIonScanElement(scanElementNode));
                    }
                    else if ("ProductIon" == scanType)
                    {
                        timeSegment.AddScanElement(new ProductIonScanElement(scanElementNode));
                    }
                    else if ("MS1SIM" == scanType)
                    {
                        timeSegment.AddScanElement(new SIMScanElement(scanElementNode, true));
                    }
                    else if ("MS2SIM" == scanType)
                    {
                        timeSegment.AddScanElement(new SIMScanElement(scanElementNode, false));
                    }
                    else if ("MS1Scan" == scanType)
                    {
                        timeSegment.AddScanElement(new SingleQuadScanElement(scanElementNode, true));
                    }
                    else if ("MS2Scan" == scanType)
                    {
                        timeSegment.AddScanElement(new SingleQuadScanElement(scanElementNode, false));
                    }
                }
            }
        }

        // A helper function to search for specified node and return node's text value.
        private static string GetElementText(XmlNode parentNode, string elementName)
        {
            // Unlike ScanElement.GetElementText, which returns null, this helper throws an
            // ApplicationException naming the base URI, the missing element and its parent. An
            // element that is present but empty returns an empty string.
            XmlNode node = parentNode.SelectSingleNode(elementName);
            if (node == null)
            {
                throw new ApplicationException(
                    String.Format(CultureInfo.CurrentUICulture,
                        Properties.Resources.ErrMsg_AcqMethodNodeNotFound, parentNode.BaseURI, elementName, parentNode.Name));
            }

            return node.InnerText;
        }

        /// <summary>
        /// Gets the scan time and m/z range.
        /// </summary>
        /// <param name="tsIndex">The segment the scan resides.</param>
        /// <param name="scanType">Type of the scan.</param>
        /// <param name="scanTime">out param, the scan time.</param>
        /// <param name="mzLow">out param, low m/z range.</param>
        /// <param name="mzHigh">out param, high m/z range.</param>
        public void ReadScanTimeAndRange(int tsIndex, MSScanType scanType, out double scanTime, out double mzLow, out double mzHigh)
        {
            // All outputs stay 0 in three cases: no time segment has index tsIndex, no scan
            // segment in that segment matches scanType, or scanType is not Scan, NeutralLoss,
            // PrecursorIon or ProductIon.
            scanTime = 0;
            mzLow = 0;
            mzHigh = 0;

            #region read each time segment and its scans
            // Searches the loaded XML document, not the built TimeSegment list, so unsaved
            // segments are searched too. XmlDataDoc must already be loaded, for example by
            // ReadFromSample.
            XmlNode rootNode = this.acqMethod.XmlDataDoc.DocumentElement;
            XmlNodeList timeSegmentNodeList = rootNode.SelectNodes("descendant::timeSegments/timeSegment");
            foreach (XmlNode timeSegmentNode in timeSegmentNodeList)
            {
                int timeSegmentIndex = -1;
                // int.TryParse without a culture argument uses the current culture. Index text
                // that fails to parse only skips the segment, but a missing index element throws.
                if (!int.TryParse(AcquisitionMethodReader.GetElementText(timeSegmentNode, "index"), out timeSegmentIndex))
                {
                    continue;
                }

                if (timeSegmentIndex != tsIndex)
                {
                    continue;
                }

                // Read scanes in the time segment
                var scanSegmentNodeList = timeSegmentNode.SelectNodes("scanSegments/scanSegment");
                ScanBaseElement scanElem = null;
                foreach (XmlNode scanSegmentNode in scanSegmentNodeList)
                {
                    var type = AcquisitionMethodReader.GetElementText(scanSegmentNode, "scanType");
                    // Only the first scanElement of each scan segment is used for the range.
                    var scanElementNode = scanSegmentNode.SelectSingleNode("scanElements/scanElement");
                    switch (scanType)
                    {
                        // Scan matches either MS1Scan or MS2Scan; each of the other cases needs
                        // the segment's scanType text to equal one specific name.
                        case MSScanType.Scan:

                            if ("MS1Scan" == type)
                            {
                                scanElem = new SingleQuadScanElement(scanElementNode, true);
                            }
                            else if ("MS2Scan" == type)
                            {
                                scanElem = new SingleQuadScanElement(scanElementNode, false);
                            }
                            break;

                        case MSScanType.NeutralLoss:

                            if ("NeutralLoss" == type)
                            {
                                scanElem = new NeutralLossScanElement(scanElementNode);
                            }
                            break;


                        case MSScanType.PrecursorIon:

                            if ("PrecursorIon" == type)
                            {
                                scanElem = new PrecursorIonScanElement(scanElementNode);
                            }
                            break;

                        case MSScanType.ProductIon:

                            if ("ProductIon" == type)
                            {
                                scanElem = new ProductIonScanElement(scanElementNode);
                            }
                            break;
                        default:
                            break;
                    }

                    // The first matching scan segment wins. Low and high m/z come from the
                    // element's LowMz and HighMz overrides, and scanTime is read from the
                    // scanSegment, where a missing scanTime element throws.
                    if (scanElem != null)
                    {
                        mzLow = scanElem.LowMz;
                        mzHigh = scanElem.HighMz;

                        // An unparsable value leaves scanTime at 0.
                        double.TryParse(AcquisitionMethodReader.GetElementText(scanSegmentNode, "scanTime"), NumberStyles.Float, CultureInfo.InvariantCulture, out scanTime);

                        return;
                    }   
                }

                // Only the first segment with the requested index is examined; a later segment
                // with the same index is never reached.
                break;
            }

            #endregion        
        }


        #endregion
    }
}
