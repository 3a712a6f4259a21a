using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace FortitudeITUtilities
{
    /// <summary>
    /// AES-256 encryption keyed by the 8-character master password. Each output is a random salt
    /// followed by the cipher text; key and IV are derived from password and salt (PBKDF2).
    /// </summary>
    public static class EncryptOMatic
    {
        private const int SALT_SIZE = 16;
        private const int ITERATIONS = 10000;
        private const string MASTER_KEY_FILE = "MasterKey.dat";

        public static byte[] EncryptFile(byte[] data, string key)
        {
            byte[] salt = new byte[SALT_SIZE];
            using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
            {
                rng.GetBytes(salt);
            }
            using (MemoryStream output = new MemoryStream())
            {
                output.Write(salt, 0, salt.Length);
                using (Aes aes = createAes(key, salt))
                using (CryptoStream crypto = new CryptoStream(output, aes.CreateEncryptor(), CryptoStreamMode.Write))
                {
                    crypto.Write(data, 0, data.Length);
                    crypto.FlushFinalBlock();
                    return output.ToArray();
                }
            }
        }

        public static void EncryptFile(byte[] data, string fullNameTo, string key)
        {
            File.WriteAllBytes(fullNameTo, EncryptFile(data, key));
        }

        public static void EncryptFile(string fullNameFrom, string fullNameTo, string key)
        {
            EncryptFile(File.ReadAllBytes(fullNameFrom), fullNameTo, key);
        }

        /// <summary>
        /// Writes the decrypted data to fullNameTo. A wrong key throws CryptographicException.
        /// </summary>
        public static void DecryptData(byte[] data, string fullNameTo, string key)
        {
            byte[] salt = new byte[SALT_SIZE];
            Array.Copy(data, salt, SALT_SIZE);
            using (Aes aes = createAes(key, salt))
            using (ICryptoTransform decryptor = aes.CreateDecryptor())
            {
                File.WriteAllBytes(fullNameTo, decryptor.TransformFinalBlock(data, SALT_SIZE, data.Length - SALT_SIZE));
            }
        }

        public static void DecryptFile(string fullNameFrom, string fullNameTo, string key)
        {
            DecryptData(File.ReadAllBytes(fullNameFrom), fullNameTo, key);
        }

        private static Aes createAes(string key, byte[] salt)
        {
            Aes aes = Aes.Create();
            using (Rfc2898DeriveBytes derive = new Rfc2898DeriveBytes(key, salt, ITERATIONS))
            {
                aes.Key = derive.GetBytes(32);
                aes.IV = derive.GetBytes(16);
            }
            return aes;
        }

        /// <summary>
        /// Lower-case hex MD5 of the UTF-8 text.
        /// </summary>
        public static string getMd5Hash(string input)
        {
            using (MD5 md5 = MD5.Create())
            {
                StringBuilder hex = new StringBuilder();
                foreach (byte b in md5.ComputeHash(Encoding.UTF8.GetBytes(input)))
                {
                    hex.Append(b.ToString("x2"));
                }
                return hex.ToString();
            }
        }

        /// <summary>
        /// The master password, kept in a file of the data folder. save=false loads it into key (null
        /// when none is stored); save=true stores key, or deletes the stored one when key is empty.
        /// </summary>
        public static void defaultDirectory(ref string key, bool save)
        {
            string fileName = Path.Combine(NetworkMate.DirectoryData, MASTER_KEY_FILE);
            if (!save)
            {
                key = File.Exists(fileName) ? File.ReadAllText(fileName) : null;
            }
            else if (String.IsNullOrEmpty(key))
            {
                File.Delete(fileName);
            }
            else
            {
                File.WriteAllText(fileName, key);
            }
        }
    }
}
