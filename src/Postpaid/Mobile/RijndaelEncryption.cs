/*
 * Encrypts and decrypts strings with RijndaelManaged and PKCS7 padding, passing ciphertext around
 * as Base64 text. The key string is mapped char by char to bytes and used as both key and IV, so
 * one string fully fixes the cipher; the static helpers build an instance from a fixed key on each
 * call. An MD5 helper returns the raw hash bytes as chars.
 */
using System;
using System.Linq;
using System.Text;
using System.Security.Cryptography;
using System.IO;

namespace GTA.Postpaid.Mobile {
    public class RijndaelEncryption {

        /// <summary>
        /// Key and IV come from the same string, so they always hold identical bytes.
        /// </summary>
        private  byte[] Key;
        private  byte[] IV;

        /// <summary>
        /// Shared by both directions; decryption only succeeds with the padding used to encrypt.
        /// </summary>
        private static PaddingMode PaddingMode = PaddingMode.PKCS7;

        public RijndaelEncryption(string key) {
            Key = ConvertStringToByte(key);
            IV = ConvertStringToByte(key);
        }

        /// <summary>
        /// A new instance, with the same fixed key, is built on every call.
        /// </summary>
        public static string EncryptString(string message)
        {
            RijndaelEncryption sym = new RijndaelEncryption("REPLACE_WITH_24_CHAR_KEY");
            return sym.Encrypt(message);
        }

        public static string DecryptString(string message)
        {
            RijndaelEncryption sym = new RijndaelEncryption("REPLACE_WITH_24_CHAR_KEY");
            return sym.Decrypt(message);
        }

        public string Encrypt(string message) {
            byte[] encrypted = encryptStringToBytes_AES(message, Key, IV);
            return Convert.ToBase64String(encrypted);
        }

        /// <summary>
        /// Input must be Base64 produced by Encrypt with the same key; other text makes
        /// FromBase64String throw FormatException.
        /// </summary>
        public string Decrypt(string message) {
            byte[] decryptBytesArr = Convert.FromBase64String(message);
            return decryptStringFromBytes_AES(decryptBytesArr, Key, IV);
        }

        static byte[] encryptStringToBytes_AES(string plainText, byte[] Key, byte[] IV) {
            // An empty string is rejected, so Encrypt("") throws instead of returning ciphertext.
            if (plainText == null || plainText.Length <= 0) {
                throw new InvalidOperationException("PlainText is empty.");
            }

            if (Key == null || Key.Length <= 0) {
                throw new InvalidOperationException("Key is empty.");
            }

            if (IV == null || IV.Length <= 0) {
                throw new InvalidOperationException("IV is empty.");
            }

            MemoryStream msEncrypt = null;
            RijndaelManaged aesAlg = null;
            try {
                aesAlg = new RijndaelManaged();
                // Block size follows the IV length, e.g. 16 bytes gives 128 bits; because key and
                // IV are the same bytes, the key string must be 16, 24 or 32 chars or the setters
                // throw CryptographicException.
                aesAlg.BlockSize = IV.Length * 8;

                aesAlg.Key = Key;
                aesAlg.IV = IV;
                aesAlg.Padding = PaddingMode;

                ICryptoTransform encryptor = aesAlg.CreateEncryptor(aesAlg.Key, aesAlg.IV);

                msEncrypt = new System.IO.MemoryStream();

                // Disposing the writer and CryptoStream flushes the final padded block into
                // msEncrypt before it is read.
                using(CryptoStream csEncrypt = new CryptoStream(msEncrypt, encryptor, CryptoStreamMode.Write)) {
                    using(StreamWriter swEncrypt = new StreamWriter(csEncrypt)) {
                        swEncrypt.Write(plainText);
                    }
                }
            } finally {

                if (msEncrypt != null) {
                    msEncrypt.Dispose();
                }

                if (aesAlg != null) {
                    aesAlg.Dispose();
                }
            }


            // MemoryStream.ToArray still works after the stream is disposed, so the bytes survive
            // the finally block.
            return msEncrypt.ToArray();
        }

        static string decryptStringFromBytes_AES(byte[] cipherText, byte[] Key, byte[] IV) {

            if (cipherText == null || cipherText.Length <= 0) {
                throw new InvalidOperationException("cipherText");
            }

            if (Key == null || Key.Length <= 0) {
                throw new InvalidOperationException("Key");
            }

            if (IV == null || IV.Length <= 0) {
                throw new InvalidOperationException("Key");
            }

            RijndaelManaged aesAlg = null;
            string plaintext = null;
            try {
                aesAlg = new RijndaelManaged();
                // The same key string gives the same block size as encryption, which decryption
                // needs.
                aesAlg.BlockSize = IV.Length * 8;
                aesAlg.Key = Key;
                aesAlg.IV = IV;
                aesAlg.Padding = PaddingMode;

                ICryptoTransform decryptor = aesAlg.CreateDecryptor(aesAlg.Key, aesAlg.IV);

                using (MemoryStream msDecrypt = new MemoryStream(cipherText)) {
                    using (CryptoStream csDecrypt = new CryptoStream(msDecrypt, decryptor, 
                                                                     CryptoStreamMode.Read)) {
                        using (StreamReader srDecrypt = new StreamReader(csDecrypt)) {
                           
                            // A wrong key or altered data usually fails the padding check here
                            // with CryptographicException.
                            plaintext = srDecrypt.ReadToEnd();
                        }
                    }
                }
            } finally {
                if (aesAlg != null) {
                    aesAlg.Dispose();
                }
            }

            return plaintext;
        }

        public string CalculateMD5Hash(string input)
        {
            // step 1, calculate MD5 hash from input
            using (MD5 md5 = MD5.Create())
            {
                // ASCII encoding turns each non-ASCII char into '?' (63) before hashing.
                byte[] inputBytes = System.Text.Encoding.ASCII.GetBytes(input);
                byte[] hash = md5.ComputeHash(inputBytes);

                return ConvertByteToString(hash);
            }
        }

        /// <summary>
        /// Each byte becomes the char with the same code, e.g. 0x41 gives 'A'; the result is not
        /// hex and has one char per byte.
        /// </summary>
        public string ConvertByteToString(byte[] message)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < message.Length; i++)
            {
                sb.Append((char)message[i]);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Inverse of ConvertByteToString for chars up to 255; higher chars keep only their low 8
        /// bits, e.g. U+0141 gives 0x41.
        /// </summary>
        public byte[] ConvertStringToByte(string message)
        {
            byte[] key = new byte[message.Length];
            for (int i = 0; i < message.Length; i++)
            {
                key[i] = (byte)message[i];
            }

            return key;
        }
    }
}
