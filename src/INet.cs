namespace SyvoBex
{
    /// <summary>
    /// 选中的特征
    /// </summary>
    public interface INet
    {
    }
}
