/*
 * Encrypts and decrypts strings with DES, producing Base64 text that carries eight random filler
 * characters. The one-argument overloads use the static key and vector that the static constructor
 * assigns after running the bootstrap call. The three-argument overloads pad or cut any key and
 * vector to eight characters. Encryption inserts filler at odd positions and decryption strips it
 * before Base64 decoding, so the two loops must stay in step.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace CashFlowManager.SysManage
{
    public partial class SLEncrypt
    {
        /// <summary>
        /// Default key and vector for the one-argument overloads, set by the static constructor;
        /// being public, callers can replace them.
        /// </summary>
        public static string EncryptKey;
        public static string EncryptVect;

        public static string DESEncrypt(string encryptStr)
        {
            return DESEncrypt(encryptStr, EncryptKey, EncryptVect);
        }

        public static string DESDecrypt(string encryptedValue)
        {
            return DESDecrypt(encryptedValue, EncryptKey, EncryptVect);
        }

        public static string DESEncrypt(string encryptStr, string key, string IV)
        {
            // Appending a suffix and then taking the first eight characters fills out a short key
            // and truncates a long one to the eight bytes DES expects for ASCII text.
            key = key + StringTable.Strings.mekQMTc7JW(39426);
            IV = IV + StringTable.Strings.mekQMTc7JW(39446);
            key = key.Substring(0, 8);
            IV = IV.Substring(0, 8);

            SymmetricAlgorithm DESAlgorithm = new DESCryptoServiceProvider();
            DESAlgorithm.Key = Encoding.UTF8.GetBytes(key);
            DESAlgorithm.IV = Encoding.UTF8.GetBytes(IV);
            ICryptoTransform DESEncrypt = DESAlgorithm.CreateEncryptor();

            byte[] inputByteArray = Encoding.UTF8.GetBytes(encryptStr);
            MemoryStream MStream = new MemoryStream();
            CryptoStream CryStream = new CryptoStream(MStream, DESEncrypt, CryptoStreamMode.Write);
            CryStream.Write(inputByteArray, 0, inputByteArray.Length);
            CryStream.FlushFinalBlock();
            CryStream.Close();

            string str = Convert.ToBase64String(MStream.ToArray());
            Random t = new Random();
            // Inserts eight characters with codes 65 to 100 at indices 1, 3, …, 15, so each filler
            // follows one original character. Ciphertext Base64 is at least 12 characters, so
            // every index exists.
            for (int i = 0; i < 8; i++)
            {
                int v = t.Next(36);
                char chr = Convert.ToChar(v + 65);
                str = str.Substring(0, 2 * i + 1) + chr.ToString() + str.Substring(2 * i + 1);
            }
            return str;
        }

        public static string DESDecrypt(string encryptedValue, string key, string IV)
        {
            string str = encryptedValue;
            // A token from DESEncrypt is at least 20 characters (12 Base64 plus 8 filler), so
            // shorter input cannot hold the filler and yields an empty string.
            if (str.Length < 16)
            {
                return "";
            }
            // Removing at index i+1 undoes the insertion because each removal shifts the remaining
            // filler left by one; after dropping index 1, the next filler moves from index 3 to
            // index 2.
            for (int i = 0; i < 8; i++)
            {
                str = str.Substring(0, i + 1) + str.Substring(i + 2);
            }
            encryptedValue = str;

            key = key + StringTable.Strings.mekQMTc7JW(39466);
            IV = IV + StringTable.Strings.mekQMTc7JW(39486);
            key = key.Substring(0, 8);
            IV = IV.Substring(0, 8);

            string str2;
            try
            {
                SymmetricAlgorithm DESAlgorithm = new DESCryptoServiceProvider();
                DESAlgorithm.Key = Encoding.UTF8.GetBytes(key);
                DESAlgorithm.IV = Encoding.UTF8.GetBytes(IV);
                ICryptoTransform DESDecrypt = DESAlgorithm.CreateDecryptor();

                byte[] inputByteArray = Convert.FromBase64String(encryptedValue);
                MemoryStream MStream = new MemoryStream();
                CryptoStream CStream = new CryptoStream(MStream, DESDecrypt, CryptoStreamMode.Write);
                CStream.Write(inputByteArray, 0, inputByteArray.Length);
                CStream.FlushFinalBlock();
                CStream.Close();

                str2 = Encoding.UTF8.GetString(MStream.ToArray());
            }
            catch (Exception)
            {
                // Bad Base64, a wrong key or bad padding all end here and return an empty string,
                // the same result as short input.
                str2 = "";
            }
            return str2;
        }

        public SLEncrypt()
        {
            Initialize();
            GRV6L1QlKklokROfXlL(this);
        }

        static SLEncrypt()
        {
            Initialize();
            // These defaults are assigned once, after Initialize, before any static member is
            // first used.
            EncryptKey = StringTable.Strings.mekQMTc7JW(39506);
            EncryptVect = StringTable.Strings.mekQMTc7JW(39522);
        }

        internal static void Initialize()
        {
            AppState.AppBootstrap.aufuPLMzmFSqa();
        }
    }
}
