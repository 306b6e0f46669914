// Stand-in for the CSCryptoLib hashing library, which can't be had. It hashes files with
// System.Security.Cryptography.
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace CSCryptoLib
{
    public enum SupportedHashAlgo { None, MD5, SHA1, SHA256, SHA384, SHA512 }

    public interface IHash
    {
        void SetAlgorithm(SupportedHashAlgo algorithm);
        string ComputeHashFile(string path, char divisor);
    }

    public class Hash : IHash
    {
        private SupportedHashAlgo algorithm = SupportedHashAlgo.MD5;

        public void SetAlgorithm(SupportedHashAlgo algorithm)
        {
            this.algorithm = algorithm;
        }

        /// <summary>
        /// The file's digest as two-digit hex bytes separated by the divisor.
        /// </summary>
        public string ComputeHashFile(string path, char divisor)
        {
            byte[] digest;
            using (HashAlgorithm algo = HashAlgorithm.Create(algorithm.ToString()))
            using (FileStream stream = File.OpenRead(path))
            {
                digest = algo.ComputeHash(stream);
            }
            StringBuilder text = new StringBuilder();
            foreach (byte b in digest)
            {
                if (text.Length > 0) text.Append(divisor);
                text.Append(b.ToString("x2"));
            }
            return text.ToString();
        }
    }
}
