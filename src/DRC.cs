/*
 * Intersects a circle with the infinite line through two points by solving a quadratic in t. At t
 * = 0 the line is at (x1, y1), and at t = 1 it is at (x2, y2). Points beyond the segment are kept.
 */
using System;
using System.Collections.Generic;

namespace SyvoBex
{
    public static class DRC
    {
        /// <summary>
        /// 圆(cx, cy, r)与过(x1, y1)、(x2, y2)的直线的交点：0、1(相切)或2个
        /// </summary>
        public static List<Point> get_a_circle_line_intersection_pointnew(double cx, double cy, double r, double x1, double y1, double x2, double y2)
        {
            List<Point> rst = new List<Point>();
            double dx = x2 - x1;
            double dy = y2 - y1;
            double fx = x1 - cx;
            double fy = y1 - cy;
            double a = dx * dx + dy * dy;
            double b = 2 * (fx * dx + fy * dy);
            double c = fx * fx + fy * fy - r * r;
            double disc = b * b - 4 * a * c;
            if (disc < -Geometry.ZERO)
            {
                return rst;
            }
            if (Geometry.double_equals(disc, 0))
            {
                double t = -b / (2 * a);
                rst.Add(new Point() { X = x1 + t * dx, Y = y1 + t * dy });
                return rst;
            }
            // The smaller t comes first. For example, centre (0, 0), r 5 and a line from (-10, 0)
            // to (10, 0) give a 400, b -400, c 75 and disc 40000, so t is 0.25 then 0.75, which
            // yields (-5, 0) then (5, 0).
            foreach (double t in new double[] { (-b - Math.Sqrt(disc)) / (2 * a), (-b + Math.Sqrt(disc)) / (2 * a) })
            {
                rst.Add(new Point() { X = x1 + t * dx, Y = y1 + t * dy });
            }
            return rst;
        }
    }
}
