// Stand-in for AWSPowerPointAddin.Common.Utils: encrypts the licence that activation saves as the credentials
// file, and reads the user name and S3 keys back out of that file.
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Xml;

namespace AWSPowerPointAddin.Common
{
    public static class Utils
    {
        // The key activation encrypts the credentials file with (Amazonian.activate).
        const string CREDENTIALS_FILE_KEY = "YOUR_ENCRYPTION_KEY";

        public static byte[] Encrypt(string text, string key)
        {
            using (Aes aes = createAes(key))
            using (MemoryStream ms = new MemoryStream())
            {
                aes.GenerateIV();
                ms.Write(aes.IV, 0, aes.IV.Length);
                using (CryptoStream cs = new CryptoStream(ms, aes.CreateEncryptor(), CryptoStreamMode.Write))
                {
                    byte[] data = Encoding.UTF8.GetBytes(text);
                    cs.Write(data, 0, data.Length);
                }
                return ms.ToArray();
            }
        }

        public static void GetUserCredentials(ref string userName, ref string accessKeyId, ref string secretAccessKey, string credentialsFile)
        {
            XmlDocument licence = new XmlDocument();
            licence.LoadXml(decrypt(File.ReadAllBytes(credentialsFile), CREDENTIALS_FILE_KEY));
            userName = licence.DocumentElement["UserName"].InnerText;
            accessKeyId = licence.DocumentElement["AccessKeyId"].InnerText;
            secretAccessKey = licence.DocumentElement["SecretAccessKey"].InnerText;
        }

        static string decrypt(byte[] data, string key)
        {
            using (Aes aes = createAes(key))
            {
                byte[] iv = new byte[aes.BlockSize / 8];
                System.Array.Copy(data, iv, iv.Length);
                aes.IV = iv;
                using (ICryptoTransform decryptor = aes.CreateDecryptor())
                    return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(data, iv.Length, data.Length - iv.Length));
            }
        }

        static Aes createAes(string key)
        {
            Aes aes = Aes.Create();
            using (SHA256 sha = SHA256.Create())
                aes.Key = sha.ComputeHash(Encoding.UTF8.GetBytes(key));
            return aes;
        }
    }
}
