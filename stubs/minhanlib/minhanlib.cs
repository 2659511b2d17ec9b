// 替身：外部库 minhanlib 的替身（只含 SyvoBex 调用的成员），编入 SyvoBex.dll。
using SyvoBex;

namespace minhanlib
{
    public class minhanlib
    {
        /// <summary>
        /// 关于Y轴镜像
        /// </summary>
        public void Changcast镜像(ref IGeometry[] geo)
        {
            foreach (IGeometry g in geo)
            {
                g.XA = -g.XA;
            }
        }

        /// <summary>
        /// 得到坐标文字
        /// </summary>
        public string 得到坐标(double x, double y)
        {
            return "(" + x + ", " + y + ")";
        }
    }
}
