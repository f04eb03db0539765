/*
 * Keeps a DataTable in a DES-encrypted XML file next to the executable. EncryptDataTable writes
 * the table as schema-less XML, encrypts the bytes with the class key and a fixed IV, and
 * overwrites localPath. ReadDataTableFromXml reverses this: it reads the file, decrypts it and
 * lets a DataSet rebuild the table from the XML.
 */
namespace Offline_Login
{
    using System.Data;
    using System.IO;
    using System.Security.Cryptography;
    using System.Text;
    using System.Windows.Forms;
    using System.Xml.Serialization;

    public class EncryptTable
    {
        /// <summary>
        /// Encryption uses this whole string as the key, but decryption uses only its first 8
        /// chars, so both directions agree only when it is 8 chars encoding to 8 UTF-8 bytes.
        /// </summary>
        private static string _DECKey = "?ik?????";
        public static string localPath = (Application.StartupPath + @"\Client.Pub.ALROZO.xml");

        public static void EncryptDataTable(DataTable dt)
        {
            if (!Directory.Exists(Path.GetDirectoryName(localPath)))
            {
                Directory.CreateDirectory(Path.GetDirectoryName(localPath));
            }
            MemoryStream ms = new MemoryStream();
            dt.WriteXml(ms, XmlWriteMode.IgnoreSchema);
            byte[] bytes = ms.ToArray();
            bytes = EncryptStream(bytes, _DECKey);
            // FileMode.Create truncates an existing file, so each call replaces the whole stored
            // table.
            FileStream stream = new FileStream(localPath, FileMode.Create);
            stream.Write(bytes, 0, bytes.Length);
            stream.Close();
        }

        private static byte[] EncryptStream(byte[] bytes, string strEncrKey)
        {
            byte[] result;
            byte[] buffer = null;
            byte[] iV = new byte[] { 0x12, 0x34, 0x56, 0x78, 0x90, 0xab, 0xcd, 0xef };
            try
            {
                buffer = Encoding.UTF8.GetBytes(strEncrKey);
                DESCryptoServiceProvider provider = new DESCryptoServiceProvider();
                MemoryStream stream = new MemoryStream();
                // DES needs an 8-byte key and IV; a key of another byte length makes
                // CreateEncryptor throw, and the catch turns that into a null result.
                CryptoStream cryptoStream = new CryptoStream(stream, provider.CreateEncryptor(buffer, iV), CryptoStreamMode.Write);
                cryptoStream.Write(bytes, 0, bytes.Length);
                // FlushFinalBlock pads the last block, rounding the output up to a multiple of 8:
                // 20 input bytes become 24, and 16 also become 24.
                cryptoStream.FlushFinalBlock();
                result = stream.ToArray();
            }
            catch
            {
                result = null;
            }
            return result;
        }

        public static DataTable ReadDataTableFromXml()
        {
            return DecryptDataTable();
        }

        /// <summary>
        /// With no schema in the XML, ReadXml infers the columns; returns null if no table results.
        /// </summary>
        private static DataTable ReadDataTableFromXml(MemoryStream ms)
        {
            DataSet set = new DataSet();
            set.ReadXml(ms);
            if (set.Tables.Count > 0)
            {
                return set.Tables[0];
            }
            return null;
        }

        private static DataTable DecryptDataTable()
        {
            // FileMode.Open throws when the file is missing, which is why Save checks File.Exists
            // first.
            FileStream stream = new FileStream(localPath, FileMode.Open);
            byte[] buffer = new byte[stream.Length];
            stream.Read(buffer, 0, (int)stream.Length);
            stream.Close();
            buffer = DecryptStream(buffer);
            MemoryStream ms = new MemoryStream();
            ms.Write(buffer, 0, buffer.Length);
            ms.Position = 0;
            return ReadDataTableFromXml(ms);
        }

        private static byte[] DecryptStream(byte[] bytes)
        {
            byte[] result;
            byte[] buffer = null;
            byte[] iV = new byte[] { 0x12, 0x34, 0x56, 0x78, 0x90, 0xab, 0xcd, 0xef };
            try
            {
                // A key shorter than 8 chars makes Substring throw, which, like a wrong key, ends
                // in a null result.
                buffer = Encoding.UTF8.GetBytes(_DECKey.Substring(0, 8));
                DESCryptoServiceProvider provider = new DESCryptoServiceProvider();
                MemoryStream stream = new MemoryStream();
                CryptoStream cryptoStream = new CryptoStream(stream, provider.CreateDecryptor(buffer, iV), CryptoStreamMode.Write);
                cryptoStream.Write(bytes, 0, bytes.Length);
                cryptoStream.FlushFinalBlock();
                result = stream.ToArray();
            }
            catch
            {
                result = null;
            }
            return result;
        }
    }
}
