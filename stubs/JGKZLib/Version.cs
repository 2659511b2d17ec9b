// 替身：外部库 JGKZLib 的替身（只含 SyvoBex 调用的成员），编入 SyvoBex.dll。
using System;

namespace JGKZLib
{
    public static class Version
    {
        /// <summary>
        /// 本机登录的用户名
        /// </summary>
        public static string UserName
        {
            get { return Environment.UserName; }
        }
    }
}
