/*
 * Turns a surface's text lines into a smallest spacing value: get_from_list feeds each line to a
 * fresh SurfaceDataParser, then hands its points and arcs to CalculateMinimumDistance. Arcs enter
 * the measure only as sampled points: their start, their end and the midpoint that ArcMidpoint
 * finds along the drawn direction. The remaining members carry per-surface numbers and lists that
 * these methods neither read nor write.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace SyvoBex
{
    /***************表面设计使用类*************** from surface_design_new*/
    public class Surface
    {
        /// <summary>
        /// The attribute and data properties store the caller's list reference itself, so later
        /// changes made through either side are seen by both.
        /// </summary>
        private List<string> surf_attribute;
        private List<string> surf_data;
        private double minvalue;

        /// <summary>
        /// 表面编号
        /// </summary>
        public int Serial { get; set; }
        /// <summary>
        /// 通路编号
        /// </summary>
        public int rout_chain { get; set; }
        public int orig_surf { get; set; }
        public int comp { get; set; }
        public int id { get; set; }
        public string sym { get; set; }
        public List<string> attribute
        {
            get
            {
                return this.surf_attribute;
            }
            set
            {
                this.surf_attribute = value;
            }
        }
        public List<string> data
        {
            get
            {
                return this.surf_data;
            }
            set
            {
                this.surf_data = value;
            }
        }
        //生成间距
        public double minValue
        {
            get
            {
                return minvalue;
            }
            set
            {
                minvalue = value;
            }
        }

        public static double Distance(Surface_Point p1, Surface_Point p2)
        {
            double dx = p1.X - p2.X;
            double dy = p1.Y - p2.Y;
            return Math.Sqrt(dx * dx + dy * dy);
        }

        /// <summary>
        /// The sweep is the angle travelled from start to end in the arc's direction, kept in (0,
        /// 2π], and half of it is added to the start angle, or subtracted for clockwise arcs.
        /// Example: center (0,0), start (1,0), end (0,1) counter-clockwise gives sweep π/2 and
        /// midpoint (0.707, 0.707); the same arc clockwise gives sweep 3π/2 and (-0.707, -0.707).
        /// Start equal to end counts as a full circle, so the midpoint lands opposite the start.
        /// The radius comes from the start point only.
        /// </summary>
        public static Surface_Point ArcMidpoint(Surface_Arc arc)
        {
            double startAngle = Math.Atan2(arc.Start.Y - arc.Center.Y, arc.Start.X - arc.Center.X);
            // 从起点沿弧的方向走到终点的扫角，起点终点重合为整圆
            double sweep = Math.Atan2(arc.End.Y - arc.Center.Y, arc.End.X - arc.Center.X) - startAngle;
            if (arc.IsClockwise)
            {
                sweep = -sweep;
            }
            if (sweep <= 0)
            {
                sweep += 2 * Math.PI;
            }
            double midAngle = startAngle + (arc.IsClockwise ? -sweep : sweep) / 2;
            double radius = Distance(arc.Center, arc.Start);
            return new Surface_Point(arc.Center.X + radius * Math.Cos(midAngle),
                                     arc.Center.Y + radius * Math.Sin(midAngle));
        }

        /// <summary>
        /// Takes the smallest result of three brute-force passes: point to point, point to each
        /// arc's start, end and midpoint, and arc start to the other arc's midpoint. When no pair
        /// exists, such as one point and no arcs, nothing is compared and double.MaxValue comes
        /// back; two identical points give 0.
        /// </summary>
        public  double CalculateMinimumDistance(List<Surface_Point> points, List<Surface_Arc> arcs)
        {
            double minDistance = double.MaxValue;

            // 测量点到点的最小距离
            for (int i = 0; i < points.Count; i++)
            {
                for (int j = i + 1; j < points.Count; j++)
                {
                    double dx = points[i].X - points[j].X;
                    double dy = points[i].Y - points[j].Y;
                    double distance = Math.Sqrt(dx * dx + dy * dy);
                    if (distance < minDistance)
                    {
                        minDistance = distance;
                    }
                }
            }

            // 测量点到圆弧的最小距离
            foreach (var arc in arcs)
            {
                foreach (var point in points)
                {
                    double distanceToStart = Distance(point, arc.Start);
                    if (distanceToStart < minDistance)
                    {
                        minDistance = distanceToStart;
                    }

                    double distanceToEnd = Distance(point, arc.End);
                    if (distanceToEnd < minDistance)
                    {
                        minDistance = distanceToEnd;
                    }

                    double distanceToMidpoint = Distance(point, ArcMidpoint(arc));
                    if (distanceToMidpoint < minDistance)
                    {
                        minDistance = distanceToMidpoint;
                    }
                }
            }

            // 测量圆弧到圆弧的最小距离（简化处理）
            for (int i = 0; i < arcs.Count; i++)
            {
                for (int j = i + 1; j < arcs.Count; j++)
                {
                    // Each arc pair is compared start to midpoint in both directions only; arc
                    // ends take no part in this pass.
                    double distanceToMidpointI = Distance(arcs[j].Start, ArcMidpoint(arcs[i]));
                    double distanceToMidpointJ = Distance(arcs[i].Start, ArcMidpoint(arcs[j]));

                    double distance = Math.Min(distanceToMidpointI, distanceToMidpointJ);
                    if (distance < minDistance)
                    {
                        minDistance = distance;
                    }
                }
            }

            return minDistance;
        }

        /// <summary>
        /// An empty array returns 0, while lines holding no OS or OA record return double.MaxValue
        /// from CalculateMinimumDistance; a null array throws on data.Length.
        /// </summary>
        public double get_from_list(string[] data)
        {
            double min;
            if (data.Length > 0)
            {

                List<Surface_Point> points = new List<Surface_Point>();
                List<Surface_Arc> arcs = new List<Surface_Arc>();
                SurfaceDataParser analysis = new SurfaceDataParser();
                for (int i = 0; i < data.Length; i++)
                {
                    analysis.ParseLine(data[i]);
                }
                points = analysis.GetPoints();
                arcs = analysis.GetArcs();
                min = CalculateMinimumDistance(points, arcs);
                return min;
            }
            else
            {
                return 0;
            }
        }
    }
}
