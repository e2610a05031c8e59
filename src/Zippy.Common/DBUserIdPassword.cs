using System;
using System.Security.Cryptography;
using System.Text;

namespace Zippy.Common
{
    /// <summary>
    /// The database password in config.xml (dbSettings/database@password) is kept encrypted:
    /// Base64 of AES-CBC under the key below, the IV in the first 16 bytes. Jet needs the plain
    /// password back in its connection string, so the scheme is reversible.
    /// </summary>
    public class DBUserIdPassword
    {
        private static readonly byte[] Key = Encoding.ASCII.GetBytes("EldaNex.dbSettings.database.pwd!");

        // An empty or unreadable value gives it back as it is: this runs in frmMain's constructor,
        // before any window, and must not stop the program.
        public string DecryptPassword(string encrypted)
        {
            if (string.IsNullOrEmpty(encrypted)) return "";
            try
            {
                byte[] data = Convert.FromBase64String(encrypted);
                using (Aes aes = Aes.Create())
                {
                    aes.Key = Key;
                    byte[] iv = new byte[16];
                    Array.Copy(data, iv, 16);
                    aes.IV = iv;
                    using (ICryptoTransform dec = aes.CreateDecryptor())
                    {
                        return Encoding.UTF8.GetString(dec.TransformFinalBlock(data, 16, data.Length - 16));
                    }
                }
            }
            catch (Exception)
            {
                return encrypted;
            }
        }
    }
}
