// 替身：VB 运行库 Microsoft.VisualBasic 的替身（Mono 上没有），只含 SyvoBex 调用的成员。
using System;
using System.Globalization;

namespace Microsoft.VisualBasic
{
    public static class Information
    {
        /// <summary>
        /// 能否按当前区域设置读成数字
        /// </summary>
        public static bool IsNumeric(object Expression)
        {
            // Unlike the VB runtime, strings prefixed &H or &O are not numeric here.
            return double.TryParse(Convert.ToString(Expression), NumberStyles.Any, CultureInfo.CurrentCulture, out double d);
        }
    }
}

namespace Microsoft.VisualBasic.CompilerServices
{
    public static class Conversions
    {
        public static double ToDouble(string Value)
        {
            return double.Parse(Value, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.CurrentCulture);
        }

        public static string ToString(object Value)
        {
            return Value == null ? null : Value.ToString();
        }
    }
}
