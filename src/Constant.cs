/*
 * Keeps process-wide settings in static properties that any code can read or replace, and offers
 * DESEncrypt and DESDecrypt to turn text into Base64 ciphertext and back. The two DES methods
 * share no state, so decryption only restores the text when it is given the same key and IV
 * strings that were used to encrypt. CreateSymbol separately keeps five strings exactly as passed
 * to its constructor.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Windows;
using System.Windows.Controls;

namespace SyvoBex
{
    public static class Constant
    {
        /// <summary>
        /// Each property here is a static auto-property, so one value is shared by the whole
        /// process; without an initializer it reads null, or 0 for LEVEL and GROUP, until something
        /// assigns it.
        /// </summary>
        public static string GENESIS_DIR { get; set; }
        public static string GENESIS_TMP { get; set; }
        public static string USERDOMAIN { get; set; }
        public static string GETEWAY { get; set; }
        public static string GENESIS_EDIR { get; set; }
        public static string CURRENT_NAME { get; set; }
        public static string CURRENT_PASSWORD { get; set; }
        public static int LEVEL { get; set; }
        public static int GROUP { get; set; }
        public static string FTPServer { get; set; }
        public static string FTPUser { get; set; }
        public static string FTPPwd { get; set; }
        public static string JobSERVERADDR { get; set; }
        public static string SampleSERVERADDR { get; set; }
        public static string 深圳待审 { get; set; }
        public static string 赣州待审 { get; set; }
        public static string scanJobSERVERADDR { get; set; }
        public static string scanSampleSERVERADDR { get; set; }
        public static string origJobSERVERADDR { get; set; }
        public static string SERVERACCOUNT { get; set; }
        public static string SERVERPASSWORD { get; set; }
        public static string HrSERVERADDR { get; set; } = "192.168.1.16";   // hr_setting数据库服务器
        public static string HrSERVERACCOUNT { get; set; } = "hr_setting";  // hr_setting数据库登录用户
        public static string HrSERVERPASSWORD { get; set; } = "YOUR_PASSWORD";

        /// <summary>
        /// DES加密，返回Base64字符串
        /// </summary>
        public static string DESEncrypt(string data, string key, string iv)
        {
            // The ASCII bytes of key and iv go straight to DES, which takes an 8-byte key and an
            // 8-byte IV, so each string needs exactly eight characters or CreateEncryptor throws;
            // characters outside ASCII become '?' before use.
            byte[] keyBytes = Encoding.ASCII.GetBytes(key);
            byte[] ivBytes = Encoding.ASCII.GetBytes(iv);
            using (DESCryptoServiceProvider des = new DESCryptoServiceProvider())
            using (MemoryStream ms = new MemoryStream())
            {
                // The writer and crypto stream are disposed before ms.ToArray is read, because
                // closing them flushes the text and writes the final padded block. With the
                // default padding an empty string still yields one 8-byte block, which is 12
                // Base64 characters.
                using (CryptoStream cs = new CryptoStream(ms, des.CreateEncryptor(keyBytes, ivBytes), CryptoStreamMode.Write))
                using (StreamWriter sw = new StreamWriter(cs))
                {
                    sw.Write(data);
                }
                return Convert.ToBase64String(ms.ToArray());
            }
        }

        /// <summary>
        /// DES解密Base64字符串
        /// </summary>
        public static string DESDecrypt(string data, string key, string iv)
        {
            // Runs the encryption in reverse: Base64 to bytes, DES decryption with the same
            // eight-character key and IV, then the reader turns the bytes back into text. Input
            // that is not valid Base64 throws FormatException, and a wrong key or IV typically
            // fails on the padding check.
            byte[] keyBytes = Encoding.ASCII.GetBytes(key);
            byte[] ivBytes = Encoding.ASCII.GetBytes(iv);
            byte[] buffer = Convert.FromBase64String(data);
            using (DESCryptoServiceProvider des = new DESCryptoServiceProvider())
            using (MemoryStream ms = new MemoryStream(buffer))
            using (CryptoStream cs = new CryptoStream(ms, des.CreateDecryptor(keyBytes, ivBytes), CryptoStreamMode.Read))
            using (StreamReader sr = new StreamReader(cs))
            {
                return sr.ReadToEnd();
            }
        }
    }

    #region surface_design_new source concentration

    /// <summary>
    /// 创建提取已有表面信息的标识符
    /// </summary>
    public class CreateSymbol
    {
        private Gencom gen;

        /// <summary>
        /// 标识符名称
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 标识符属性
        /// </summary>
        public string attrlist { get; set; }
        /// <summary>
        /// 标识符特征
        /// </summary>
        public string features { get; set; }
        /// <summary>
        /// 标识符属性总结
        /// </summary>
        public string attrlist_sum { get; set; }
        /// <summary>
        /// 标识符特征总结
        /// </summary>
        public string features_sum { get; set; }

        public CreateSymbol(string name, string attrlist, string features, string attrlist_sum, string features_sum)
        {
            this.Name = name;
            this.attrlist = attrlist;
            this.features = features;
            this.attrlist_sum = attrlist_sum;
            this.features_sum = features_sum;

            init();
        }

        void init() { }
    }

    #endregion surface_design_new source concentration
}
