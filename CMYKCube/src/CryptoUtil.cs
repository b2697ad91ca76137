/*
 * Encrypts and decrypts byte arrays with Rijndael, using a key and IV derived from the two fixed
 * strings. Both methods derive that key and IV in exactly the same way. DecryptAes256 reverses
 * EncryptAes256 only while KEY, IV, the iteration count and the default cipher settings stay the
 * same.
 */
using System.IO;
using System.Linq;
using System.Text;
using System.Security.Cryptography;

namespace CMYKCube
{
    public class CryptoUtil
    {
        public static readonly string KEY = "YOUR_KEY_HERE";
        public static readonly string IV = "YOUR_IV_HERE";

        public static byte[] EncryptAes256(byte[] data)
        {
            RijndaelManaged myRijndael = new RijndaelManaged();

            SHA256Managed SHA256 = new SHA256Managed();
            // SHA-256 hashes of KEY and IV become the PBKDF2 password and salt. The count of 65535
            // iterations makes each call slow.
            byte[] keyBytes = SHA256.ComputeHash(Encoding.UTF8.GetBytes(KEY));
            byte[] ivBytes = SHA256.ComputeHash(Encoding.UTF8.GetBytes(IV));

            Rfc2898DeriveBytes rfc2898 = new Rfc2898DeriveBytes(keyBytes, ivBytes, 65535);

            // With the default sizes, this gives a 32-byte key and then a 16-byte IV. The order of
            // these two GetBytes calls decides which derived bytes each one gets.
            byte[] key = rfc2898.GetBytes(myRijndael.KeySize / 8);
            byte[] iv = rfc2898.GetBytes(myRijndael.BlockSize / 8);

            byte[] encrypted = null;

            using (MemoryStream ms = new MemoryStream())
            {
                // Disposing the CryptoStream writes the final padded block, so ms is read only
                // after this using ends.
                using (CryptoStream cs = new CryptoStream(ms, myRijndael.CreateEncryptor(key, iv), CryptoStreamMode.Write))
                {
                    cs.Write(data, 0, data.Length);
                }

                encrypted = ms.ToArray();
            }

            return encrypted;
        }

        public static byte[] DecryptAes256(byte[] data)
        {
            RijndaelManaged myRijndael = new RijndaelManaged();

            SHA256Managed SHA256 = new SHA256Managed();
            byte[] keyBytes = SHA256.ComputeHash(Encoding.UTF8.GetBytes(KEY));
            byte[] ivBytes = SHA256.ComputeHash(Encoding.UTF8.GetBytes(IV));

            Rfc2898DeriveBytes rfc2898 = new Rfc2898DeriveBytes(keyBytes, ivBytes, 65535);

            byte[] key = rfc2898.GetBytes(myRijndael.KeySize / 8);
            byte[] iv = rfc2898.GetBytes(myRijndael.BlockSize / 8);

            byte[] decrypted = null;

            using (MemoryStream ms = new MemoryStream())
            {
                // Input that was not made by EncryptAes256 usually fails the padding check and
                // throws CryptographicException when this stream is disposed.
                using (CryptoStream cs = new CryptoStream(ms, myRijndael.CreateDecryptor(key, iv), CryptoStreamMode.Write))
                {
                    cs.Write(data, 0, data.Length);
                }

                decrypted = ms.ToArray();
            }

            return decrypted;
        }
    }
}
