// Stands in for EncryptDecrypt of the maker's Common library, which can't be had: DES with an 8-character key, text in Base64 out, and MD5 as hex.
namespace Common.CommonTools.Pub
{
    using System;
    using System.IO;
    using System.Security.Cryptography;
    using System.Text;

    public static class EncryptDecrypt
    {
        private static byte[] iV = new byte[] { 0x12, 0x34, 0x56, 0x78, 0x90, 0xab, 0xcd, 0xef };

        public static string DesEncrypt(string text, string strEncrKey)
        {
            DESCryptoServiceProvider provider = new DESCryptoServiceProvider();
            byte[] bytes = Transform(Encoding.UTF8.GetBytes(text), provider.CreateEncryptor(Encoding.UTF8.GetBytes(strEncrKey), iV));
            return Convert.ToBase64String(bytes);
        }

        public static string DesDecrypt(string text, string strDecrKey)
        {
            DESCryptoServiceProvider provider = new DESCryptoServiceProvider();
            byte[] bytes = Transform(Convert.FromBase64String(text), provider.CreateDecryptor(Encoding.UTF8.GetBytes(strDecrKey), iV));
            return Encoding.UTF8.GetString(bytes);
        }

        private static byte[] Transform(byte[] bytes, ICryptoTransform transform)
        {
            MemoryStream stream = new MemoryStream();
            CryptoStream stream2 = new CryptoStream(stream, transform, CryptoStreamMode.Write);
            stream2.Write(bytes, 0, bytes.Length);
            stream2.FlushFinalBlock();
            return stream.ToArray();
        }

        public static string UserMd5(string text)
        {
            byte[] hash = new MD5CryptoServiceProvider().ComputeHash(Encoding.UTF8.GetBytes(text));
            StringBuilder builder = new StringBuilder();
            foreach (byte b in hash)
            {
                builder.Append(b.ToString("x2"));
            }
            return builder.ToString();
        }
    }
}
