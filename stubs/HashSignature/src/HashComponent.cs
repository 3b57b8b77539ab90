// Stand-in for the outside hash signature library of the acquisition (Agilent.MSAcquisition.HashSignature):
// signs a sample folder (.d) with a SHA-256 hash of its files, so a changed folder can be told from the acquired one.
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Agilent.MSAcquisition.HashSignature
{
    /// <summary>Hash signature of a sample folder.</summary>
    public interface IHashComponent
    {
        /// <summary>
        /// Hashes every file below dataPath (relative path and contents, in ordinal order of the
        /// paths), writes the hash to the signature file and returns it. A null signatureFile means
        /// HashSignature.sig in dataPath. The signature file itself is not hashed.
        /// </summary>
        string GenerateHash(string dataPath, string signatureFile);
    }

    public class CHashComponent : IHashComponent
    {
        public const string DefaultSignatureFile = "HashSignature.sig";

        public string GenerateHash(string dataPath, string signatureFile)
        {
            string root = Path.GetFullPath(dataPath);
            string signature = Path.GetFullPath(signatureFile ?? Path.Combine(root, DefaultSignatureFile));
            string[] files = Directory.GetFiles(root, "*", SearchOption.AllDirectories);
            string[] relative = new string[files.Length];
            for (int i = 0; i < files.Length; i++)
            {
                relative[i] = files[i].Substring(root.Length).TrimStart(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar)
                    .Replace('\\', '/');
            }
            Array.Sort(relative, StringComparer.Ordinal);
            string hash;
            using (SHA256 sha = SHA256.Create())
            {
                foreach (string name in relative)
                {
                    string file = Path.Combine(root, name);
                    if (string.Equals(Path.GetFullPath(file), signature, StringComparison.OrdinalIgnoreCase))
                    {
                        continue;
                    }
                    byte[] nameBytes = Encoding.UTF8.GetBytes(name + "\n");
                    sha.TransformBlock(nameBytes, 0, nameBytes.Length, null, 0);
                    // Files still open for writing (e.g. a log) are read as they stand.
                    using (FileStream stream = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete))
                    {
                        byte[] buffer = new byte[81920];
                        int read;
                        while ((read = stream.Read(buffer, 0, buffer.Length)) > 0)
                        {
                            sha.TransformBlock(buffer, 0, read, null, 0);
                        }
                    }
                }
                sha.TransformFinalBlock(new byte[0], 0, 0);
                hash = BitConverter.ToString(sha.Hash).Replace("-", string.Empty);
            }
            File.WriteAllText(signature, hash);
            return hash;
        }
    }
}
