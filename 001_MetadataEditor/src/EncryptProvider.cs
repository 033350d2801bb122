using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace MetadataEditor
{
    /// <summary>
    /// Encrypts the fields of a user certification with AES and a key held here; the output is
    /// Base64, so XML can hold it.
    /// </summary>
    public class EncryptProvider
    {
        private static readonly byte[] Key = Encoding.ASCII.GetBytes("MetadataEditor-UserCertificate!!");
        private static readonly byte[] IV = Encoding.ASCII.GetBytes("User_Verify.cert");

        public string Encrypt(string PlainText)
        {
            using (Aes aes = Aes.Create())
            using (ICryptoTransform encryptor = aes.CreateEncryptor(Key, IV))
            {
                byte[] data = Encoding.UTF8.GetBytes(PlainText);
                return Convert.ToBase64String(encryptor.TransformFinalBlock(data, 0, data.Length));
            }
        }

        public string Decrypt(string CipherText)
        {
            using (Aes aes = Aes.Create())
            using (ICryptoTransform decryptor = aes.CreateDecryptor(Key, IV))
            {
                byte[] data = Convert.FromBase64String(CipherText);
                return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(data, 0, data.Length));
            }
        }
    }
}
