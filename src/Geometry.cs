/*
 * Static plane-geometry helpers over the Point and Circle structs: distances, circle-circle
 * intersection, points moved along a segment, the two centers of a circle through two points, and
 * a farthest-point pick. Each returns new values.
 */
using System;
using System.Collections.Generic;

namespace SyvoBex
{
    public static class Geometry
    {
        /// <summary>
        /// Tolerance for double_equals only; CircleInsect and GetPointChange use their own literal
        /// tolerances.
        /// </summary>
        public const double ZERO = 1e-9;

        /// <summary>
        /// double类型的比较
        /// </summary>
        public static bool double_equals(double a, double b)
        {
            return Math.Abs(a - b) <= ZERO;
        }

        /// <summary>
        /// 两点距离的平方
        /// </summary>
        public static double distance_sqr(Point a, Point b)
        {
            return ((a.X - b.X) * (a.X - b.X) + (a.Y - b.Y) * (a.Y - b.Y));
        }

        /// <summary>
        /// 两点距离
        /// </summary>
        public static double distance(Point a, Point b)
        {
            return Math.Sqrt(distance_sqr(a, b));
        }

        /// <summary>
        /// When the centers share X within 0.00001, the horizontal chord is passed to DRC as the
        /// line from (A.X, y0) to (A.X + 1, y0). Otherwise a is clamped to [-1, 1], so circles that
        /// do not meet still yield two points at the same spot. Example: A (0,0) r 5 and B (6,0) r
        /// 5 give kg 36, kl 12, km 0, m 12, k 0, a 0.6, points (3,4) and (3,-4).
        /// </summary>
        public static List<Point> CircleInsect(Circle A, Circle B)
        {
            List<Point> rst = new List<Point>();
            if (Math.Abs(A.X - B.X) <= 0.00001)
            {
                // 两圆心同X时公共弦是水平线 y = y0
                double y0 = (A.Radius * A.Radius - B.Radius * B.Radius - A.Y * A.Y + B.Y * B.Y) / (2 * (B.Y - A.Y));
                rst = DRC.get_a_circle_line_intersection_pointnew(A.X, A.Y, A.Radius, A.X, y0, A.X + 1, y0);

                return rst;
            }
            double kg = (A.Radius * A.Radius - B.Radius * B.Radius - A.X * A.X - A.Y * A.Y  + B.X * B.X
                    + B.Y * B.Y) ;
            double kl = 2 * (B.X - A.X);
            double km = 2 * (B.Y - A.Y);
            double m = GetRightTriangleRightAngleSide(kl, km);
            double k = Math.Acos(kl / m);
            // Acos returns only 0 to π, so the angle is negated for negative km, giving the same
            // result as Atan2(km, kl).
            if (km < 0)
            {
                k = -k;
            }
            // 公共弦 kl·x + km·y = kg 上A圆的点：cos(角 - k) = a
            double a = (kg - kl * A.X - km * A.Y) / m / A.Radius;
            if (a > 1)
            {
                a = 1;
            }
            else if (a < -1)
            {
                a = -1;
            }
            double a1 = k + Math.Acos(a);
                rst.Add(new Point() { X = A.Radius * Math.Cos(a1) + A.X, Y = A.Radius * Math.Sin(a1) + A.Y });
            
            double a2 = k - Math.Acos(a);
           
                rst.Add(new Point() { X = A.Radius * Math.Cos(a2) + A.X, Y = A.Radius * Math.Sin(a2) + A.Y });
          
            return rst;
        }

        /// <summary>
        /// Returns sqrt(a² + b²); 3 and 4 give 5.
        /// </summary>
        public static double GetRightTriangleRightAngleSide(double a, double b)
        {
            return Math.Abs(Math.Sqrt(a * a + b * b));
        }
        /// <summary>
        /// 斜边
        /// </summary>
        public static double GetRightTriangleObliqueSide(double a, double b)
        {
            // Returns sqrt(a² - b²); 5 and 4 give 3, and when b exceeds a in size the result is
            // NaN.
            return Math.Abs(Math.Sqrt(a * a - b * b));
        }

        /// <summary>
        /// 槽加得长点
        /// </summary>
        public static Point GetSlotAddPoint(Point a, Point b, double len)
        {
            // Moves len past b along the direction from a to b: a (0,0), b (3,4), len 5 give
            // (6,8). When a equals b, k is 0 and b is returned.
            double k = Math.Sqrt((a.X - b.X) * (a.X - b.X) + (a.Y - b.Y) * (a.Y - b.Y));
            double dx = 0;
            double dy = 0;
            if (k != 0)
            {
                dx = (a.X - b.X) / k * -len;
                dy = (a.Y - b.Y) / k * -len;
            }
            return new Point() { X = dx + b.X, Y = dy + b.Y };
        }

        /// <summary>
        /// A vertical a-b gives points offset in X, a near-zero slope gives points offset in Y.
        /// Otherwise both points lie on line ab at distance len from b: a (0,0), b (1,1), len √2
        /// give (2,2) and (0,0). Both branches of the k1 test compute the same pair.
        /// </summary>
        public static Point[] GetPointChange(Point a, Point b, double len)
        {
            Point[] rst = new Point[2];
            if (Math.Abs(a.X - b.X) < 0.0001)
            {
                rst[0] = new Point() { X = b.X + len, Y = b.Y };
                rst[1] = new Point() { X = b.X - len, Y = b.Y };
                return rst;
            }
            double k = (b.Y - a.Y) / (b.X - a.X);
            if (Math.Abs(k) < 0.0001)
            {
                rst[0] = new Point() { X = b.X, Y = b.Y + len };
                rst[1] = new Point() { X = b.X, Y = b.Y - len };
                return rst;
            }
            double k1 = Math.Atan2(k, 1);
            if (k1 > 0)
            {
                rst[0] = new Point() { X = b.X + len * Math.Cos(k1), Y = b.Y + len * Math.Sin(k1) };
                rst[1] = new Point() { X = b.X - len * Math.Cos(k1), Y = b.Y - len * Math.Sin(k1) };
            }
            else
            {
                rst[1] = new Point() { X = b.X - len * Math.Cos(k1), Y = b.Y - len * Math.Sin(k1) };
                rst[0] = new Point() { X = b.X + len * Math.Cos(k1), Y = b.Y + len * Math.Sin(k1) };
            }
            return rst;
        }

        /// <summary>
        /// Returns both centers at distance height from the chord midpoint; p1 (0,0), p2 (6,0), r 5
        /// give height 4 and centers (3,4), (3,-4). Equal points or a radius below half the chord
        /// give NaN.
        /// </summary>
        public static Point[] CircleCenter(Point p1, Point p2, double dRadius)
        {
          
            Point[] p = new Point[2];
            double dy = p1.Y - p2.Y;
            double dx = p1.X - p2.X;
            double chord = Math.Sqrt(dy * dy + dx * dx);
            double height = GetRightTriangleObliqueSide(dRadius, chord / 2.0);
            p[0].X = (p1.X + p2.X) / 2.0 + height * dy / chord;
            p[0].Y = (p1.Y + p2.Y) / 2.0 - height * dx / chord;
            p[1].X = (p1.X + p2.X) / 2.0 - height * dy / chord;
            p[1].Y = (p1.Y + p2.Y) / 2.0 + height * dx / chord;
            return p;
        }
        /// <summary>
        /// 直线上求点坐标
        /// </summary>
        public static double Y_Coordinates(double x, double y, double k, double x0)
        {
            // Computes y + k(x0 - x); (1, 2), k 3, x0 4 give 11.
            return (k * x0 + y - k * x);
        }

        /// <summary>
        /// 比较两个点到Point的距离，返回远对应的Point
        /// </summary>
        public static Point ComparePoint(Point a, params Point[] b)
        {
            // Starts from a and a zero maximum, so an empty b, or one whose points all equal a,
            // returns a; on ties the first farthest point wins.
            Point rst = new Point();
            rst.X = a.X;
            rst.Y = a.Y;
            double maxDistanceSqr = 0;
            foreach(Point p in b)
            {
                if(distance_sqr(a, p) > maxDistanceSqr)
                {
                    rst.X = p.X;
                    rst.Y = p.Y;
                    maxDistanceSqr = distance_sqr(a, p);
                }
            }
            return rst;
        }
    }
}
