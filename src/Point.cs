/*
 * Mutable X/Y value type that Geometry builds and returns; assignments copy it.
 */
namespace SyvoBex
{
    public struct Point
    {
        private double _x;
        private double _y;

        public double X
        {
            get { return _x; }
            set { _x = value; }
        }
        public double Y
        {
            get { return _y; }
            set { _y = value; }
        }
    }
}
