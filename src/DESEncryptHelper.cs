/*
 * Encrypts UTF-8 text with DES under a key and IV fixed in static fields and returns the
 * ciphertext as Base64. Neither the key nor the IV changes between calls, so equal inputs give
 * equal outputs.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace 扫码
{
    /// <summary>
    /// DES 加密：同一文字总得同一 Base64 结果
    /// </summary>
    public static class DESEncryptHelper
    {
        private static readonly byte[] Key = { 0xE2, 0x90, 0x7E, 0x49, 0x8F, 0x8B, 0x27, 0x30 };
        private static readonly byte[] IV = { 0x65, 0x8D, 0xC8, 0xAD, 0xEA, 0x13, 0xBA, 0xFF };

        public static string Encrypt(string text)
        {
            using (DES des = DES.Create())
            using (MemoryStream ms = new MemoryStream())
            {
                using (CryptoStream cs = new CryptoStream(ms, des.CreateEncryptor(Key, IV), CryptoStreamMode.Write))
                {
                    byte[] data = Encoding.UTF8.GetBytes(text);
                    cs.Write(data, 0, data.Length);
                }
                return Convert.ToBase64String(ms.ToArray());
            }
        }
    }
}
