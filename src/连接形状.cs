namespace SyvoBex
{
    /// <summary>
    /// 连接位形状
    /// </summary>
    public enum 连接形状
    {
        直线,
        /// <summary>
        /// Tab ends take 连接弧直径 as their diameter instead of the slot width.
        /// </summary>
        圆弧
    }
}
