using System;
using System.IO;
using System.Security.Cryptography;

namespace ClassLibraryEncryption
{
    /// <summary>
    /// Symmetric algorithms of the encryptor and decryptor.
    /// </summary>
    public enum EncryptionAlgorithm
    {
        Rijndael = 3
    }

    /// <summary>
    /// Creates the transform of an algorithm for a key and an IV (CBC, PKCS7 padding).
    /// </summary>
    internal static class EncryptTransformer
    {
        internal static ICryptoTransform GetTransform(EncryptionAlgorithm algorithm, byte[] key, byte[] iv, bool bEncrypt)
        {
            SymmetricAlgorithm oAlgorithm = Rijndael.Create();
            oAlgorithm.Mode = CipherMode.CBC;
            oAlgorithm.Key = key;
            oAlgorithm.IV = iv;
            return bEncrypt ? oAlgorithm.CreateEncryptor() : oAlgorithm.CreateDecryptor();
        }

        internal static byte[] Transform(ICryptoTransform oTransform, byte[] data)
        {
            using (MemoryStream oMemory = new MemoryStream())
            {
                using (CryptoStream oCrypto = new CryptoStream(oMemory, oTransform, CryptoStreamMode.Write))
                {
                    oCrypto.Write(data, 0, data.Length);
                    oCrypto.FlushFinalBlock();
                    return oMemory.ToArray();
                }
            }
        }
    }

    /// <summary>
    /// Encrypts bytes with a key and the IV set beforehand.
    /// </summary>
    public class Encryptor
    {
        private EncryptionAlgorithm _algorithm;

        public Encryptor(EncryptionAlgorithm algorithm)
        {
            _algorithm = algorithm;
        }

        public byte[] IV { get; set; }

        public byte[] Encrypt(byte[] bytesData, byte[] bytesKey)
        {
            return EncryptTransformer.Transform(EncryptTransformer.GetTransform(_algorithm, bytesKey, IV, true), bytesData);
        }
    }

    /// <summary>
    /// Decrypts bytes with a key and the IV set beforehand.
    /// </summary>
    public class Decryptor
    {
        private EncryptionAlgorithm _algorithm;

        public Decryptor(EncryptionAlgorithm algorithm)
        {
            _algorithm = algorithm;
        }

        public byte[] IV { get; set; }

        public byte[] Decrypt(byte[] bytesData, byte[] bytesKey)
        {
            return EncryptTransformer.Transform(EncryptTransformer.GetTransform(_algorithm, bytesKey, IV, false), bytesData);
        }
    }
}
