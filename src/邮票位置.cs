namespace SyvoBex
{
    /// <summary>
    /// 邮票孔位置
    /// </summary>
    public enum 邮票位置
    {
        中间,
        /// <summary>
        /// The row moves half the slot width to the left of the line's direction.
        /// </summary>
        左侧,
        右侧
    }
}
