/*
 * Plain data holder for an arc: start point, end point, centre and whether it runs clockwise.
 */
namespace SyvoBex
{
    public class Arc
    {
        public double XS { get; set; }

        public double YS { get; set; }

        public double XE { get; set; }

        public double YE { get; set; }

        public double Cx { get; set; }

        public double Cy { get; set; }

        public bool IsClockwise { get; set; }
    }
}
