/*
 * Models a straight segment by its start (XS, YS) and end (XE, YE) points and answers geometric
 * questions about it. Length and every endpoint comparison go through the private Euclidean
 * Distance helper, so all results are in the same units as the coordinates. IsConnected and
 * IsOverlapping accept an absolute tolerance that defaults to 0.005. The FindClosestEndpoints
 * overloads test all four endpoint pairings against another segment or an Arc, and
 * IsFootPointOnLineSegment projects a point onto the segment's direction.
 */
using System;
using System.Collections.Generic;

namespace SyvoBex
{
    public class Line
    {
        public bool SL;

        public bool EL;

        public int Serial { get; set; }

        public double XS { get; set; }

        public double YS { get; set; }

        public double XE { get; set; }

        public double YE { get; set; }

        public double r { get; set; }

        public string POS { get; set; }

        public int p { get; set; }

        public double Ang { get; set; }

        public string sym { get; set; }

        public List<string> attribute { get; set; }

        public Coord dc1 { get; set; }

        public Coord dc2 { get; set; }

        public Coord dq1 { get; set; }

        public Coord dq2 { get; set; }

        public Coord ds1 { get; set; }

        public Coord ds2 { get; set; }

        public int id { get; set; }

        public int rout_chain { get; set; }

        public int orig_surf { get; set; }

        public int comp { get; set; }

        public override string ToString()
        {
            // Only the endpoints appear in this text; every other property is left out.
            return $"Line [Start: ({XS}, {YS}), End: ({XE}, {YE})]";
        }

        public double Length
        {
            get
            {
                // Recomputed on each read, so it follows any later change to the endpoint
                // properties.
                return Distance(XS, YS, XE, YE);
            }
        }

        /// <summary>
        /// Either segment's orientation is irrelevant because all four endpoint pairings are tried.
        /// The test uses &lt;=, so ends at (1,0) and (1.003,0.004), exactly 0.005 apart, count as
        /// connected.
        /// </summary>
        public bool IsConnected(Line other, double tolerance = 0.005)
        {
            return Distance(XS, YS, other.XS, other.YS) <= tolerance || Distance(XS, YS, other.XE, other.YE) <= tolerance
                || Distance(XE, YE, other.XS, other.YS) <= tolerance || Distance(XE, YE, other.XE, other.YE) <= tolerance;
        }

        /// <summary>
        /// Yields the unit vector from start to end. A zero-length segment returns (0,0) so the
        /// division below never runs on zero.
        /// </summary>
        private (double DX, double DY) DirectionVector()
        {
            double length = Length;
            if (length == 0.0)
            {
                return (0.0, 0.0);
            }
            return ((XE - XS) / length, (YE - YS) / length);
        }

        public bool IsOverlapping(Line other, double tolerance = 0.005)
        {
            var (dx, dy) = DirectionVector();
            // 另一条线的两端到本线(无限长)的距离
            double d1 = Math.Abs((other.XS - XS) * dy - (other.YS - YS) * dx);
            double d2 = Math.Abs((other.XE - XS) * dy - (other.YE - YS) * dx);
            if (d1 > tolerance || d2 > tolerance)
            {
                return false;
            }
            // 两线段在本线上投影的重叠长度
            double t1 = (other.XS - XS) * dx + (other.YS - YS) * dy;
            double t2 = (other.XE - XS) * dx + (other.YE - YS) * dy;
            // Overlap is the shared span of [0, Length] and [min(t1,t2), max(t1,t2)]. For example,
            // this segment runs (0,0)-(10,0) and the other (8,0)-(15,0), giving t1=8 and t2=15, so
            // min(10,15)-max(0,8)=2 and the result is true. Segments that only touch at one point
            // give 0 and return false. A zero-length segment makes every term 0, so it never
            // overlaps anything.
            return Math.Min(Length, Math.Max(t1, t2)) - Math.Max(0.0, Math.Min(t1, t2)) > tolerance;
        }

        /// <summary>
        /// S1 is this segment's endpoint nearest the other, S2 the other's nearest endpoint, E1 and
        /// E2 the remaining far ends, and Length the gap between S1 and S2. The comparisons are
        /// strict, so on ties the pairing checked first wins, in the order start-start, start-end,
        /// end-start, end-end.
        /// </summary>
        public ((double X, double Y) S1, (double X, double Y) S2, (double X, double Y) E1, (double X, double Y) E2, double Length) FindClosestEndpoints(Line other)
        {
            double num = default(double);
            double num2 = default(double);
            double num3 = default(double);
            double num4 = default(double);
            double num5 = default(double);
            double num6 = default(double);
            double num7 = default(double);
            double num8 = default(double);
            double num9 = default(double);
            double num10 = default(double);
            double num11 = default(double);
            double num12 = default(double);
            double num13 = default(double);
            double num14 = default(double);
            double num15 = default(double);
            double num16 = default(double);
            double num17 = default(double);
            double num18 = default(double);
            double num19 = default(double);
            double num20 = default(double);
            double num21 = default(double);
            num = XS;
            num2 = YS;
            num3 = XE;
            num4 = YE;
            num5 = other.XS;
            num6 = other.YS;
            num7 = other.XE;
            num8 = other.YE;
            num9 = Distance(num, num2, num5, num6);
            num10 = Distance(num, num2, num7, num8);
            num11 = Distance(num3, num4, num5, num6);
            num12 = Distance(num3, num4, num7, num8);
            num13 = num9;
            num14 = num;
            num15 = num2;
            num16 = num5;
            num17 = num6;
            if (num10 < num13)
            {
                num13 = num10;
                num14 = num;
                num15 = num2;
                num16 = num7;
                num17 = num8;
            }

            if (num11 < num13)
            {
                num13 = num11;
                num14 = num3;
                num15 = num4;
                num16 = num5;
                num17 = num6;
            }

            if (num12 < num13)
            {
                num13 = num12;
                num14 = num3;
                num15 = num4;
                num16 = num7;
                num17 = num8;
            }

            // Exact equality is dependable here because num14/num15 were copied straight from
            // either the start or the end coordinates, never computed. If both ends of the segment
            // coincide, E1 still ends up equal to S1.
            if (num14 == num && num15 == num2)
            {
                num18 = num3;
                num19 = num4;
            }
            else
            {
                num18 = num;
                num19 = num2;
            }

            // The same exact-copy reasoning picks the other segment's far end.
            if (num16 == num5 && num17 == num6)
            {
                num20 = num7;
                num21 = num8;
            }
            else
            {
                num20 = num5;
                num21 = num6;
            }

            return ((num14, num15), (num16, num17), (num18, num19), (num20, num21), num13);
        }

        /// <summary>
        /// Uses the same four-way search as the Line overload, against the arc's start and end
        /// points. Instead of far ends, it returns the arc's centre (Cx, Cy) alongside the nearest
        /// pair and their distance.
        /// </summary>
        public ((double X, double Y) S1, (double X, double Y) E1, (double X, double Y) Center, double Length) FindClosestEndpoints(Arc arc)
        {
            double num = default(double);
            double num2 = default(double);
            double num3 = default(double);
            double num4 = default(double);
            double num5 = default(double);
            double num6 = default(double);
            double num7 = default(double);
            double num8 = default(double);
            double num9 = default(double);
            double num10 = default(double);
            double num11 = default(double);
            double num12 = default(double);
            num = XS;
            num2 = YS;
            num3 = XE;
            num4 = YE;
            num5 = arc.XS;
            num6 = arc.YS;
            num7 = arc.XE;
            num8 = arc.YE;
            num9 = Distance(num, num2, num5, num6);
            num10 = Distance(num, num2, num7, num8);
            num11 = Distance(num3, num4, num5, num6);
            num12 = Distance(num3, num4, num7, num8);
            double num13 = num9;
            double num14 = num;
            double num15 = num2;
            double num16 = num5;
            double num17 = num6;
            if (num10 < num13)
            {
                num13 = num10;
                num14 = num;
                num15 = num2;
                num16 = num7;
                num17 = num8;
            }

            if (num11 < num13)
            {
                num13 = num11;
                num14 = num3;
                num15 = num4;
                num16 = num5;
                num17 = num6;
            }

            if (num12 < num13)
            {
                num13 = num12;
                num14 = num3;
                num15 = num4;
                num16 = num7;
                num17 = num8;
            }

            return ((num14, num15), (num16, num17), (arc.Cx, arc.Cy), num13);
        }

        private static double Distance(double x1, double y1, double x2, double y2)
        {
            // Plain Euclidean distance; always non-negative.
            return Math.Sqrt((x2 - x1) * (x2 - x1) + (y2 - y1) * (y2 - y1));
        }

        public (double MidX, double MidY) GetLineMidpoint()
        {
            return (MidX: (XS + XE) / 2.0, MidY: (YS + YE) / 2.0);
        }

        /// <summary>
        /// footLength is always set to the whole segment's length, whatever the result, and not to
        /// the foot's position.
        /// </summary>
        public bool IsFootPointOnLineSegment(double xp, double yp, out double footLength)
        {
            // 线的方向角(竖线也成立)，线方程 x·sin - y·cos + c = 0
            double angle = Math.Atan2(YE - YS, XE - XS);
            double cos = Math.Cos(angle);
            double sin = Math.Sin(angle);
            double c = YS * cos - XS * sin;
            footLength = Distance(XS, YS, XE, YE);
            // (sin, -cos) is a unit normal to the line, so this is the perpendicular distance from
            // (xp, yp).
            double distanceToLine = Math.Abs(sin * xp + (c - yp * cos));
            // 垂足到起点沿线的距离
            double alongLine = (xp - XS) * cos + (yp - YS) * sin;
            // 5000 is the only limit on how far the point may lie from the line. For the segment
            // (0,0)-(10,0) and point (4,3): angle 0, cos 1, sin 0, c 0, distance 3 and alongLine
            // 4, so the result is true. The point (12,3) gives alongLine 12 > 10, so the result is
            // false. A zero-length segment accepts only points whose projection is exactly 0.
            if (distanceToLine < 5000.0 && alongLine >= 0.0 && alongLine <= footLength)
            {
                return true;
            }

            return false;
        }
    }
}
