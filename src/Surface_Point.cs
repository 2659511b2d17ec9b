/*
 * A mutable 2D point whose DistanceTo gives the straight-line Euclidean distance, the same formula
 * Surface.Distance applies.
 */
using System;

namespace SyvoBex
{
    public class Surface_Point
    {
        public double X { get; set; }
        public double Y { get; set; }

        public Surface_Point(double x, double y)
        {
            X = x;
            Y = y;
        }

        public double DistanceTo(Surface_Point other)
        {
            return Math.Sqrt(Math.Pow(X - other.X, 2) + Math.Pow(Y - other.Y, 2));
        }

        public override string ToString()
        {
            return $"({X}, {Y})";
        }
    }
}
