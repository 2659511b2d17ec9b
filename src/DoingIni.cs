using System;
using System.Runtime.InteropServices;
using System.Text;

namespace SyvoBex
{
    /*读写ini文件*/
    public class DoingIni
    {
        /// <summary>
        /// Ini文件读操作辅助类接口
        /// </summary>
        /// <param name="section">节点</param>
        /// <param name="key">键</param>
        /// <param name="defVal">默认值</param>
        /// <param name="retVal">返回的值</param>
        /// <param name="filePath">文件所在路径</param>
        [DllImport("kernel32", EntryPoint = "GetPrivateProfileString")]
        private static extern int GetPrivateProfileString(string section, string key, string defVal, System.Text.StringBuilder retVal, int size, string filePath);
        /// <summary>
        /// Ini文件写操作辅助类接口
        /// </summary>
        /// <param name="section">节点</param>
        /// <param name="key">键</param>
        /// <param name="val">待写入值</param>
        /// <param name="filePath">文件所在路径</param>
        /// <returns>bool</returns>
        [DllImport("kernel32", EntryPoint = "WritePrivateProfileString")]
        private static extern long WritePrivateProfileString(string section, string key, string val, string filePath);

        /// <summary>
        /// 读取一个键的值
        /// </summary>
        public static string IniReadValue(string section, string skey, string path)
        {
            // Values longer than 1023 characters are cut off to fit the buffer with its
            // terminating null.
            StringBuilder tmp = new StringBuilder(1024);
            // A missing file, section or key gives the empty default. The returned length is
            // ignored, so truncation goes unnoticed.
            GetPrivateProfileString(section, skey, "", tmp, 1024, path);
            return tmp.ToString().Trim();
        }
        /// <summary>
        /// 向ini文件中写入值
        /// </summary>
        public static void IniWrite(string section, string key, string value, string path)
        {
            // The API's success result is discarded. A null key removes the whole section; a null
            // value removes just the key.
            WritePrivateProfileString(section, key, value, path);
        }
    }
}
