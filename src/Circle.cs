/*
 * Mutable value type holding a circle's center X, Y and its Radius, as read by
 * Geometry.CircleInsect; the constructor takes the radius last, as (x, y, r).
 */
namespace SyvoBex
{
    public struct Circle
    {
        private double _radius;
        private double _x;
        private double _y;

        public double Radius
        {
            get { return _radius; }
            set { _radius = value; }
        }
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

        public Circle(double x, double y, double r)
        {
            _radius = r;
            _x = x;
            _y = y;
        }
    }
}
