/*
 * XML writer that embeds a SHA-512 hash of the written batch in the root element's HashCode
 * attribute, and checks such a hash in an existing stream. On the root element it writes the batch
 * attributes with a placeholder hash of 'X' characters and records where that attribute lies. On
 * Dispose it hashes the whole stream as written, placeholder included, and overwrites the
 * placeholder in place with the hex hash. CheckHashCode reverses this: it copies the file with the
 * stored hash replaced by the same placeholder, hashes the copy and compares the two values.
 */
using System;
using System.Data;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Xml;

using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
	public class BatchWriter : XmlTextWriter
	{
        public static readonly Type   HashAlgorithmType = typeof (System.Security.Cryptography.SHA512Managed);
        internal static readonly Encoding DefaultEncoding = Encoding.UTF8;

		private DataSet dataset;
		private BatchFile batchFile;
		private bool attributesOk;

        private HashAlgorithm      m_hasher;
        /// <summary>
        /// Stream offset of the HashCode attribute, returned by BatchAttributes.WriteXml; Dispose
        /// seeks back to it.
        /// </summary>
        private long               m_hashPosition;

        public BatchWriter(Stream stream, DataSet datasetToWrite, BatchFile file) : base(stream, DefaultEncoding)
		{
			dataset        = datasetToWrite;
			Formatting     = Formatting.Indented;
			batchFile      = file;
            m_hasher       = Activator.CreateInstance(HashAlgorithmType) as HashAlgorithm;
		}

		protected override void Dispose (bool disposing)
		{
			if (disposing)
			{
				this.Flush();

				long savePos = BaseStream.Position;
				try
				{
					BaseStream.Position = 0;
					// Hashes from offset 0 to the end, so the stream must be readable and
					// seekable.
					byte[] hash = m_hasher.ComputeHash(BaseStream);

					// BitConverter gives pairs such as "0A-1F"; removing the dashes leaves 128
					// uppercase hex characters for SHA-512.
					StringBuilder hashStr = new StringBuilder(BitConverter.ToString(hash));
					hashStr.Replace("-", "");

					BaseStream.Position  = m_hashPosition;
					// Skips one space's byte count before rewriting. The real hash has the same
					// length as the placeholder, so no later byte moves.
					BaseStream.Position += DefaultEncoding.GetByteCount(" ");
                    this.WriteAttributeString("HashCode", hashStr.ToString());
					this.Flush();

					batchFile.BatchAttributes.SetHashCode(hashStr.ToString());
				}
				finally
				{
					BaseStream.Position = savePos;
				}

				m_hasher.Dispose();
			}

			base.Dispose(disposing);
		}

		
		public override void WriteStartElement(string prefix, string localName, string ns)
		{
			base.WriteStartElement(prefix, localName, ns);
			if ("QuantitationDataSet" == localName)
			{
                string oldHash = batchFile.BatchAttributes.HashCode;
				StringBuilder dummyHash = new StringBuilder();
				// HashSize is in bits: 512 / 8 * 2 = 128 hex characters.
				for ( int i = 0 ; i < m_hasher.HashSize / 8 * 2 ; ++i )
				{
					dummyHash.Append('X');
				}
				batchFile.BatchAttributes.SetHashCode(dummyHash.ToString());
                m_hashPosition = batchFile.BatchAttributes.WriteXml(this);
				// The placeholder is only for the written text; the attributes' previous hash is
				// restored afterwards.
				batchFile.BatchAttributes.SetHashCode(oldHash);

				attributesOk = true;
			}
		}


        public static bool CheckHashCode (Stream stream)
        {
			try
			{
                // Any exception, such as malformed XML, counts as a failed check.
                return _CheckHashCode(stream);
			}
			catch
			{
                return false;
			}
        }
        
		// Not optimized at all.
		private static long FindStringInStream(Stream stream, Encoding encoding, string str)
		{
			if (0 == str.Length)
				return -1;

			byte[]    pattern    = encoding.GetBytes(str);
			int       pos        = 0;
			long      startPos   = -1;
			while (stream.Position < stream.Length)
			{
				if (pattern[pos] == stream.ReadByte())
				{
					if (0 == pos)
						startPos = stream.Position - 1;
					if (pos == pattern.Length - 1)
						return startPos;
					++pos; 
				}
				else
				{
					if (0 < pos)
					{
						pos = 0;
						stream.Position = startPos + 1;
					}
				}
			}
			return -1;
		}
		
        private static bool _CheckHashCode (Stream stream)
        {
			string oldHashStr = null;
			XmlTextReader reader = new XmlTextReader(stream);
			while (reader.Read())
			{
				if ((reader.NodeType == XmlNodeType.Element) && (reader.LocalName == "QuantitationDataSet") && reader.MoveToAttribute("HashCode"))
				{
					oldHashStr = reader.Value;
					break;
				}
			}
			if (oldHashStr == null)
				return false;

			Encoding encoding = reader.Encoding;
			if (encoding == null)
				encoding = DefaultEncoding;
			
			// Search the QuantitationDataSet
			stream.Position = 0;
			long quantitationDataSetPos = FindStringInStream(stream, encoding, "<QuantitationDataSet");
			if (0 > quantitationDataSetPos)
				return false;

			// Search the HashCode
			string hashKeyStr = "HashCode=\"";
			// The search starts just after "<QuantitationDataSet", so it finds the root element's
			// attribute.
			long hashvaluePos = FindStringInStream(stream, encoding, hashKeyStr);
			if (0 > hashvaluePos)
				return false;

			long hashCodePos = hashvaluePos + encoding.GetByteCount(hashKeyStr);
			
			string tempFile = Path.GetTempFileName();
			stream.Position = 0;
			string newHashStr = null;


            using (FileStream tempStream = new FileStream(tempFile, FileMode.Create, FileAccess.ReadWrite))
			{
				using (HashAlgorithm hasher = Activator.CreateInstance(HashAlgorithmType) as HashAlgorithm)
				{
					// write head part.
					for ( int i = 0 ; i < hashCodePos ; ++i )
					{
						tempStream.WriteByte((byte)stream.ReadByte());
					}

					// write hash value to be replaced through stream, instread of direct write to temp file.
					byte[]    dummyValue = encoding.GetBytes("X");
					for ( int i = 0 ; i < hasher.HashSize / 8 * 2 ; ++i )
					{
						// For each 'X' written, skips that many bytes of the stored hash in the
						// source, assuming each hash character encodes to as many bytes as 'X'.
						stream.Position += dummyValue.Length;
                        tempStream.Write(dummyValue, 0, dummyValue.Length);
					}

					// write tail part.
					byte[]    buff = new byte[2048];
					int       readBytes;
					while (0 < (readBytes = stream.Read(buff, 0, buff.Length)))
					{
                        tempStream.Write(buff, 0, readBytes);
					}

        			tempStream.Position = 0;
                    byte[] hash = hasher.ComputeHash(tempStream);
					newHashStr = BitConverter.ToString(hash);
					newHashStr = newHashStr.Replace("-", "");
				}
			}

			// Delete temp file, not essential.
			try { File.Delete(tempFile); } catch { }
		
			// Case-sensitive comparison of the stored and recomputed hex strings.
			return newHashStr == oldHashStr;
        }
	}
}
