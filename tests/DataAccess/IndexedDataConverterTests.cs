/*
 * Writes synthetic acquisition folders with SampleWriter and runs IndexedDataConverter over a
 * batch folder or a single sample folder. GetUnconvertedSampleCount is taken before and after
 * Convert to see which samples were converted. The batch test also checks the error flag, the
 * empty index left by a failed sample, the signature file and the log text. It then reads the
 * converted sample through DataAccess and IndexedDataAccess to compare their results.
 */
using System;
using System.IO;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.IndexedData;
using Xunit;

namespace Agilent.MassSpectrometry.DataAnalysis.Tests.DataAccess
{
    public class IndexedDataConverterTests
    {
        [Fact]
        public void BatchFolderIsConvertedToIndexedDataAndUnconvertedSamplesCounted()
        {
            using (TempFolder batch = new TempFolder())
            {
                // Write returns the full path of the sample folder it created. That path is used
                // later for the signature file and for reading.
                string mrm = SampleWriter.Mrm().Write(batch.FullName, "a.d");
                SampleWriter.FullScan().Write(batch.FullName, "b.d");
                SampleWriter.FullScan().Write(batch.FullName, "c.d", 1);            // acquisition not finished
                string broken = SampleWriter.FullScan().Write(batch.FullName, "d.d");
                // The scan file is overwritten with a few bytes, so converting this sample fails.
                File.WriteAllBytes(Path.Combine(broken, "AcqData", "MSScan.bin"), new byte[] { 41, 0, 0, 0, 1 });
                SampleWriter.FullScan().Write(batch.Combine("QuantResults"), "r.d"); // report folders are left alone
                // Four samples are counted: a, b, c and d. r.d is not counted.
                Assert.Equal(4, IndexedDataConverter.GetUnconvertedSampleCount(batch.FullName));

                IndexedDataConverter converter = new IndexedDataConverter(batch.FullName, false);
                converter.Convert();

                // d.d failed and got the placeholder index; c.d is still to convert.
                Assert.True(converter.Error);
                // Only c.d is still counted. d.d is no longer counted because it now has an index
                // file, even though that file is empty.
                Assert.Equal(1, IndexedDataConverter.GetUnconvertedSampleCount(batch.FullName));
                Assert.Equal(0, new FileInfo(Path.Combine(broken, "AcqData", "MSTree2.bin")).Length);
                Assert.True(File.Exists(Path.Combine(mrm, "HashSignature.sig")));
                // Two samples were converted, a.d and b.d.
                Assert.Contains("Converted 2 samples", File.ReadAllText(converter.Log.LogFilePath));

                // The indexed data reads as the acquired data does.
                using (DataAnalysis.DataAccess raw = new DataAnalysis.DataAccess())
                using (IndexedDataAccess indexed = new IndexedDataAccess(null))
                {
                    Assert.True(raw.OpenDataFile(mrm));
                    Assert.True(indexed.OpenDataFile(mrm));
                    // The same parameter set is used with both readers: a cycle-summed total ion
                    // chromatogram. The Y arrays must match element by element.
                    IPSetExtractChrom tic = new PSetExtractChrom();
                    tic.ChromatogramType = ChromType.TotalIon;
                    tic.DoCycleSum = true;
                    Assert.Equal(raw.ReadChromatogram(tic)[0].YArray, indexed.ReadChromatogram(tic)[0].YArray);
                    // Assert.Single requires exactly one device signal. Its device, ordinal and
                    // signal name are joined to check all three at once.
                    NonMSDataPoint signal = Assert.Single(indexed.GetDeviceSignalInfo());
                    Assert.Equal("FLD 1 A", signal.DeviceName + " " + signal.OrdinalNumber + " " + signal.SignalName);
                }
            }
        }

        [Fact]
        public void SingleSampleFolderIsConvertedInPlace()
        {
            using (TempFolder temp = new TempFolder())
            {
                string sample = SampleWriter.FullScan().Write(temp.FullName, "s.d");
                // The sample folder itself is given instead of a batch folder. It is converted
                // where it is and is not counted afterwards.
                IndexedDataConverter converter = new IndexedDataConverter(sample, false);
                converter.Convert();

                Assert.False(converter.Error);
                Assert.True(IndexedDataAccess.GotIndexedData(sample));
                Assert.Equal(0, IndexedDataConverter.GetUnconvertedSampleCount(sample));
            }
        }
    }
}
