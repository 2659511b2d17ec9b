/*
 * Stores one circular arc as center, start, end and a clockwise flag, and measures how far a point
 * lies from the circle the arc belongs to.
 */
using System;

namespace SyvoBex
{
    public class Surface_Arc
    {
        public Surface_Point Center { get; set; }
        public Surface_Point Start { get; set; }
        public Surface_Point End { get; set; }
        public bool IsClockwise { get; set; }

        public Surface_Arc(Surface_Point center, Surface_Point start, Surface_Point end, bool isClockwise)
        {
            Center = center;
            Start = start;
            End = end;
            IsClockwise = isClockwise;
        }

        /// <summary>
        /// Gives radial distance only, |distance from center − radius|, with the radius taken from
        /// Start and the start and end limits ignored. Example: center (0,0), start (3,0), point
        /// (0,5) gives |5 − 3| = 2.
        /// </summary>
        public double DistanceTo(Surface_Point point)
        {
            double centerToPoint = Math.Sqrt(Math.Pow(point.X - Center.X, 2) + Math.Pow(point.Y - Center.Y, 2));
            double radius = Math.Sqrt(Math.Pow(Start.X - Center.X, 2) + Math.Pow(Start.Y - Center.Y, 2));
            return Math.Abs(centerToPoint - radius);
        }

        public override string ToString()
        {
            string direction = IsClockwise ? "Clockwise" : "Counter-clockwise";
            return $"Arc [Center: {Center}, Start: {Start}, End: {End}, Direction: {direction}]";
        }
    }
}
