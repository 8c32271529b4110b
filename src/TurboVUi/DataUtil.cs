/*
 * Turns a string dictionary into bytes and back, and encrypts or decrypts bytes with AES under a
 * text key. Serialize and Deserialize are each other's inverse. Encrypt and Decrypt are inverses
 * when given the same key text, because both build their cipher through CreateAes. The dictionary
 * pair and the cipher pair share no state and can be used on their own.
 */
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace TurboVUi
{
    /// <summary>
    /// Byte helpers for the licence file: AES encryption under a text key, and a flat binary form
    /// of a string dictionary.
    /// </summary>
    public static class DataUtil
    {
        private static Aes CreateAes(string key)
        {
            // Keeps the Aes defaults of CBC mode with PKCS7 padding, which Encrypt and Decrypt
            // both rely on.
            Aes aes = Aes.Create();
            using (SHA256 sha = SHA256.Create())
            {
                // Hashing the key text always yields 32 bytes, so any text of any length becomes a
                // 256-bit AES key.
                aes.Key = sha.ComputeHash(Encoding.UTF8.GetBytes(key));
            }
            return aes;
        }

        /// <summary>
        /// The result starts with the random initialisation vector.
        /// </summary>
        public static byte[] Encrypt(byte[] data, string key)
        {
            using (Aes aes = CreateAes(key))
            using (MemoryStream output = new MemoryStream())
            {
                // Each call draws a new IV, so encrypting the same data twice gives different
                // bytes.
                aes.GenerateIV();
                output.Write(aes.IV, 0, aes.IV.Length);
                // The final padded block is written only when the CryptoStream is disposed, which
                // is why ToArray is called after this block closes.
                using (CryptoStream crypto = new CryptoStream(output, aes.CreateEncryptor(), CryptoStreamMode.Write))
                {
                    crypto.Write(data, 0, data.Length);
                }
                // The result is the 16-byte IV followed by ciphertext padded to whole blocks; for
                // example, 20 bytes of data give 16 + 32 = 48 bytes.
                return output.ToArray();
            }
        }

        /// <summary>
        /// Throws CryptographicException when data was not encrypted under key.
        /// </summary>
        public static byte[] Decrypt(byte[] data, string key)
        {
            using (Aes aes = CreateAes(key))
            {
                // BlockSize is 128 bits, so the first 16 bytes are read back as the IV.
                byte[] iv = new byte[aes.BlockSize / 8];
                if (data.Length < iv.Length)
                {
                    throw new CryptographicException("Data too short.");
                }
                System.Array.Copy(data, iv, iv.Length);
                aes.IV = iv;
                using (ICryptoTransform decryptor = aes.CreateDecryptor())
                {
                    return decryptor.TransformFinalBlock(data, iv.Length, data.Length - iv.Length);
                }
            }
        }

        /// <summary>
        /// Writes a Dictionary&lt;string, string&gt; as its count and then each key and value.
        /// </summary>
        public static byte[] Serialize(object obj)
        {
            // Any other type of object throws InvalidCastException here.
            Dictionary<string, string> dict = (Dictionary<string, string>)obj;
            using (MemoryStream stream = new MemoryStream())
            using (BinaryWriter writer = new BinaryWriter(stream, Encoding.UTF8))
            {
                writer.Write(dict.Count);
                foreach (KeyValuePair<string, string> pair in dict)
                {
                    // BinaryWriter writes each string with a length prefix, which lets ReadString
                    // find where the string ends.
                    writer.Write(pair.Key);
                    // A null value is written as an empty string, so it comes back from
                    // Deserialize as "".
                    writer.Write(pair.Value ?? "");
                }
                writer.Flush();
                return stream.ToArray();
            }
        }

        public static object Deserialize(byte[] data)
        {
            Dictionary<string, string> dict = new Dictionary<string, string>();
            using (BinaryReader reader = new BinaryReader(new MemoryStream(data), Encoding.UTF8))
            {
                // The count must match the one that Serialize wrote; a short array makes a read
                // throw EndOfStreamException.
                int count = reader.ReadInt32();
                for (int i = 0; i < count; i++)
                {
                    string key = reader.ReadString();
                    // Assigning through the indexer means a repeated key keeps its last value
                    // instead of throwing.
                    dict[key] = reader.ReadString();
                }
            }
            return dict;
        }
    }
}
