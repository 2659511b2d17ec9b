/*
 * Gencom hands features out through this X, Y pair, which callers may rewrite.
 */
namespace SyvoBex
{
    /// <summary>
    /// 特征的坐标（pad中心，线或弧的起点）
    /// </summary>
    public interface IGeometry
    {
        double XA { get; set; }
        double YA { get; set; }
    }
}
