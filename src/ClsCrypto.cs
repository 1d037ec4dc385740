/*
 * Turns a string into Base64 DES ciphertext and back. Both methods derive the key and the IV from
 * one fixed key string through Byte8, so each method reverses the other. Null or empty input
 * yields an empty string.
 */
using System;
using System.IO;
using System.Security.Cryptography;

namespace QuestionBank
{
    class ClsCrypto
    {
        public static string Encryption(string value)
        {
            if (string.IsNullOrEmpty(value) || value == null)
                return "";

            var skey = "CHANGEME";
            var key = Byte8(skey);
            var iv = Byte8(skey);

            var des = new DESCryptoServiceProvider();
            var ms = new MemoryStream();
            var cs = new CryptoStream(ms, des.CreateEncryptor(key, iv), CryptoStreamMode.Write);
            var sw = new StreamWriter(cs);

            sw.Write(value);
            // The writer's buffered text must reach the crypto stream before FlushFinalBlock pads
            // and writes the last block.
            sw.Flush();
            cs.FlushFinalBlock();
            sw.Flush();

            // Only Length bytes of the possibly larger buffer are encoded, and this happens before
            // Dispose closes the stream.
            var sonuc = Convert.ToBase64String(ms.GetBuffer(), 0, (int)ms.Length);
            sw.Dispose();

            return sonuc;
        }
        public static string Decrypt(string value)
        {
            if (string.IsNullOrEmpty(value) || value == null)
                return "";

            var skey = "CHANGEME";
            var key = Byte8(skey);
            var iv = Byte8(skey);
            var des = new DESCryptoServiceProvider();
            var ms = new MemoryStream(Convert.FromBase64String(value));
            var cs = new CryptoStream(ms, des.CreateDecryptor(key, iv), CryptoStreamMode.Read);
            var sr = new StreamReader(cs);

            var seriNo = sr.ReadToEnd();
            sr.Dispose();

            return seriNo;
        }

        /// <summary>
        /// Makes one byte per character; DES needs 8 bytes, and characters above 255 make
        /// Convert.ToByte throw.
        /// </summary>
        static byte[] Byte8(string key)
        {
            var karakterler = key.ToCharArray();
            var byte8 = new byte[karakterler.Length];

            for (int i = 0; i < byte8.Length; i++)
                byte8[i] = Convert.ToByte(karakterler[i]);

            return byte8;
        }
    }
}
