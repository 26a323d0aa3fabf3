/*
 * Shared static helpers: a registry of object IDs that issues unique GUID strings, MD5 and
 * Triple-DES helpers with hex encoding, WMI queries for hardware identifiers, an HTTP form POST,
 * and a cache of GDI+ pens. The static collections _objectIds and _pens persist for the process
 * until they are explicitly cleared. The hardware getters and the crypto helpers feed
 * ActivationHelper, which compares and stores their results.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Management;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;

namespace KantanEcomapCore
{
    /// <summary>
    /// 共通処理
    /// </summary>
    internal static class Common
    {
        /// <summary>
        /// オブジェクトIDリスト
        /// </summary>
        private static List<string> _objectIds = new List<string>();

        /// <summary>
        /// オブジェクトIDを追加する
        /// </summary>
        /// <param name="objectId"></param>
        public static void AddObjectId(string objectId)
        {
            // Records IDs that already exist elsewhere so GetObjectId never reissues them;
            // duplicates are ignored.
            if (!_objectIds.Contains(objectId))
            {
                _objectIds.Add(objectId);
            }
        }

        /// <summary>
        /// オブジェクトIDを取得する
        /// </summary>
        /// <returns></returns>
        public static string GetObjectId()
        {
            string id;
            do
            {
                // The "N" format gives 32 lowercase hex digits with no hyphens. The loop repeats
                // until it finds an unused value, which is then recorded.
                id = System.Guid.NewGuid().ToString("N");
            }
            while (_objectIds.Contains(id));
            _objectIds.Add(id);
            return id;
        }

        /// <summary>
        /// オブジェクトIDをクリアする
        /// </summary>
        public static void ClearObjectId()
        {
            _objectIds.Clear();
        }

        /// <summary>
        /// MD5算出
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string GetMD5Hash(string value)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(value);
            MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
            // BitConverter gives 16 bytes as "AB-CD-…" (47 characters); lowercasing and removing
            // hyphens leaves 32 hex characters.
            return BitConverter.ToString(md5.ComputeHash(bytes)).ToLower().Replace("-", "");
        }

        /// <summary>
        /// 暗号化キー
        /// </summary>
        private static byte[] rgbKey = Encoding.UTF8.GetBytes(SysConst.RgbKey);
        /// <summary>
        /// 暗号化初期ベクタ
        /// </summary>
        private static byte[] rgbIv = Encoding.UTF8.GetBytes(SysConst.RgbIv);

        /// <summary>
        /// trile-DES暗号化
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string TripleDesEnc(string value)
        {
            // Text is encoded as UTF-16. For example, "ab" is 4 bytes, padded to one 8-byte block,
            // which gives 16 hex characters.
            byte[] bytes = Encoding.Unicode.GetBytes(value);
            TripleDESCryptoServiceProvider tdes = new TripleDESCryptoServiceProvider();
            MemoryStream stream = new MemoryStream();
            CryptoStream cryptStream = new CryptoStream(stream, tdes.CreateEncryptor(rgbKey, rgbIv), CryptoStreamMode.Write);
            cryptStream.Write(bytes, 0, bytes.Length);
            // Closing the CryptoStream flushes the final padded block; reading stream.ToArray()
            // before this would lose it.
            cryptStream.Close();
            byte[] buf = stream.ToArray();
            stream.Close();

            return ToHexString(buf);
        }

        /// <summary>
        /// trile-DES復号化
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string TripleDesDec(string value)
        {
            byte[] hexValue = FromHexString(value);
            TripleDESCryptoServiceProvider tdes = new TripleDESCryptoServiceProvider();
            CryptoStream stream = new CryptoStream(new MemoryStream(hexValue), tdes.CreateDecryptor(rgbKey, rgbIv), CryptoStreamMode.Read);
            // The buffer is sized to the ciphertext, which is never shorter than the plaintext.
            // Unfilled bytes stay zero and become "\0" characters, which Replace strips along with
            // any NULs in the text.
            byte[] buffer = new byte[hexValue.Length];
            stream.Read(buffer, 0, buffer.Length);
            return Encoding.Unicode.GetString(buffer).Replace("\0", "");
        }

        /// <summary>
        /// byte配列からToHexString形式の文字列に変換する
        /// </summary>
        /// <param name="bytes"></param>
        /// <returns></returns>
        public static string ToHexString(byte[] bytes)
        {
            StringBuilder result = new StringBuilder(bytes.Length * 2);
            foreach (byte b in bytes)
            {
                // Pads single-digit bytes, so 0x0a becomes "0a". Convert.ToString with base 16
                // yields lowercase.
                if (b < 0x10)
                    result.Append('0');

                result.Append(Convert.ToString(b, 16));
            }

            return result.ToString();
        }

        /// <summary>
        /// ToHexString形式の文字列からbyte配列に変換する
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static byte[] FromHexString(string str)
        {
            // Reads two characters per byte; an odd trailing character is ignored, and non-hex
            // pairs throw FormatException.
            int len = str.Length / 2;
            byte[] bytes = new byte[len];

            int start = 0;
            for (int i = 0; i < len; i++)
            {
                bytes[i] = Convert.ToByte(str.Substring(start, 2), 16);
                start += 2;
            }

            return bytes;
        }

        /// <summary>
        /// プロセッサID取得
        /// </summary>
        /// <returns></returns>
        public static List<string> GetCPUId()
        {
            List<string> list = new List<string>();
            try
            {
                // Each WMI getter skips null properties and swallows any failure, returning an
                // empty or partial list instead of throwing.
                using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT * FROM Win32_Processor"))
                {
                    using (ManagementObjectCollection items = searcher.Get())
                    {
                        foreach (ManagementObject item in items)
                        {
                            if (item["ProcessorId"] != null)
                                list.Add(item["ProcessorId"].ToString());
                        }
                    }
                }
            }
            catch
            {
            }
            return list;
        }

        /// <summary>
        /// HDDのシリアルナンバー取得
        /// </summary>
        /// <returns></returns>
        public static List<string> GetHDDSerialVolume()
        {
            List<string> list = new List<string>();
            try
            {
                // Win32_LogicalDisk gives serials of logical volumes, one per drive letter that
                // reports a serial.
                using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT * FROM Win32_LogicalDisk"))
                {
                    using (ManagementObjectCollection items = searcher.Get())
                    {
                        foreach (ManagementObject item in items)
                        {
                            if (item["VolumeSerialNumber"] != null)
                                list.Add(item["VolumeSerialNumber"].ToString());
                        }
                    }
                }
            }
            catch
            {
            }
            return list;
        }

        /// <summary>
        /// ネットワークアダプタのMACアドレス取得
        /// </summary>
        /// <returns></returns>
        public static List<string> GetMACAddress()
        {
            List<string> list = new List<string>();
            try
            {
                using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT * FROM Win32_NetworkAdapterConfiguration"))
                {
                    using (ManagementObjectCollection items = searcher.Get())
                    {
                        foreach (ManagementObject item in items)
                        {
                            if (item["MacAddress"] != null)
                                list.Add(item["MacAddress"].ToString());
                        }
                    }
                }
            }
            catch
            {
            }
            return list;
        }

        /// <summary>
        /// ネットワークアダプタのMACアドレス取得(IPAddEnabeled)
        /// IPAddressに値があること
        /// IpaddressEplabedがtrueであること
        /// DefaultIPGatewayがstring[]であること
        /// </summary>
        /// <returns></returns>
        public static List<string> GetMACAddressIPEnabled()
        {
            List<string> list = new List<string>();
            try
            {
                using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT * FROM Win32_NetworkAdapterConfiguration"))
                {
                    using (ManagementObjectCollection items = searcher.Get())
                    {
                        foreach (ManagementObject item in items)
                        {
                            // An adapter qualifies only when IPEnabled is true and
                            // DefaultIPGateway is a string array; an adapter without a gateway
                            // reports null, which fails the type test. The result is always a
                            // subset of GetMACAddress.
                            if (item["MacAddress"] != null && item["IPEnabled"] != null && item["IPEnabled"].ToString().ToLower() == "true" && item["DefaultIPGateway"] is String[])
                                list.Add(item["MacAddress"].ToString());
                        }
                    }
                }
            }
            catch
            {
            }
            return list;
        }

        /// <summary>
        /// HttpのPOSTを行う
        /// </summary>
        /// <param name="url"></param>
        /// <param name="vals"></param>
        /// <returns></returns>
        public static string PostValue(string url, NameValueCollection vals)
        {
            using (WebClient myWebClient = new WebClient())
            {
                // SSL証明書の検証コールバックを登録する
                ServicePointManager.ServerCertificateValidationCallback = (sender, certificate, chain, sslPolicyErrors) =>
                {
                    return sslPolicyErrors == SslPolicyErrors.None;
                };
                // Sends the fields as a URL-encoded form POST and decodes the reply as UTF-8.
                // Network and HTTP errors propagate as exceptions.
                byte[] buffer = myWebClient.UploadValues(url, vals);
                return Encoding.UTF8.GetString(buffer);
            }
        }

        /// <summary>
        /// ペンリスト
        /// </summary>
        private static Dictionary<string, Pen> _pens = new Dictionary<string, Pen>();
        /// <summary>
        /// ブラシリスト
        /// </summary>
        private static Dictionary<System.Drawing.Color, Brush> _brushes = new Dictionary<System.Drawing.Color, Brush>();
        /// <summary>
        /// ペンを取得する
        /// </summary>
        /// <param name="color"></param>
        /// <param name="width"></param>
        /// <returns></returns>
        public static Pen GetPen(Color color, int width)
        {
            // For example, opaque black at width 2 gives "c:-16777216,w:2". Cached pens are
            // shared, so callers must not dispose them.
            string key = "c:" + color.ToArgb() + ",w:" + width;

            if (!_pens.ContainsKey(key))
            {
                Pen pen = new Pen(color, width);
                pen.LineJoin = LineJoin.Round;
                pen.MiterLimit = 1;
                _pens.Add(key, pen);
            }

            return _pens[key];
        }

        /// <summary>
        /// ペンを取得する
        /// </summary>
        /// <param name="color"></param>
        /// <param name="width"></param>
        /// <returns></returns>
        public static Pen GetPen(Color color, int width, DashStyle dashStyle)
        {
            // The ",s:" suffix keeps these keys apart from the other overload's, so a solid pen
            // made here is cached separately.
            string key = "c:" + color.ToArgb() + ",w:" + width + ",s:" + dashStyle;

            if (!_pens.ContainsKey(key))
            {
                Pen pen = new Pen(color, width);
                pen.LineJoin = LineJoin.Round;
                pen.MiterLimit = 1;
                pen.DashStyle = dashStyle;
                _pens.Add(key, pen);
            }

            return _pens[key];
        }

        /// <summary>
        /// ペンリストのペンをクリア
        /// </summary>
        public static void ClearPen()
        {
            // Disposes every cached pen, so any pen obtained earlier becomes unusable.
            foreach (Pen pen in _pens.Values)
            {
                pen.Dispose();
            }
            _pens.Clear();
        }
    }
}
