/*
 * Turns a string into a Base64-encoded SHA-1 digest through one static helper.
 */
using System;
using System.Text;
using System.Security.Cryptography;

namespace SigVaf.Entity.Domain
{
    public class UtilService
    {
        /// <summary>
        /// Upper-cases the input first, so "abc" and "ABC" give the same hash; the 20-byte digest
        /// comes back as a 28-character Base64 string.
        /// </summary>
        public static string HashSha1(string str)
        {
            using (SHA1CryptoServiceProvider cryptoTransformSHA1 = new SHA1CryptoServiceProvider())
            {
                byte[] asciiBytes = Encoding.UTF8.GetBytes(str.ToUpper());
                byte[] hash = cryptoTransformSHA1.ComputeHash(asciiBytes);
                cryptoTransformSHA1.Clear();

                return Convert.ToBase64String(hash);
            }
        }
    }
}
