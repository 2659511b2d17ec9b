/*
 * Reads space-separated records one line at a time and collects them into a point list and an arc
 * list, which callers fetch after the last ParseLine call.
 */
using System.Collections.Generic;

namespace SyvoBex
{

    public class SurfaceDataParser
    {
        private List<Surface_Point> points = new List<Surface_Point>();
        private List<Surface_Arc> arcs = new List<Surface_Arc>();
        private Surface_Point lastPoint;
        /// <summary>
        /// Splits on single spaces, so doubled spaces create empty tokens that double.Parse
        /// rejects; lines starting with anything other than OS or OA, empty lines included, are
        /// skipped.
        /// </summary>
        public void ParseLine(string line)
        {
            string[] tokens = line.Split(' ');
            if (tokens[0] == "OS")
            {
                ParsePoint(tokens);
            }
            else if (tokens[0] == "OA")
            {
                ParseArc(tokens);
            }
        }

        private void ParsePoint(string[] tokens)
        {
            double x = double.Parse(tokens[1]);
            double y = double.Parse(tokens[2]);
            Surface_Point point = new Surface_Point(x, y);
            points.Add(point);
            lastPoint = point;
        }

        /// <summary>
        /// Expects eight tokens: center, start and end coordinates, then a direction whose first
        /// character 'Y' marks the arc clockwise; any other character means counter-clockwise, and
        /// too few tokens throw IndexOutOfRangeException.
        /// </summary>
        private void ParseArc(string[] tokens)
        {
            double centerX = double.Parse(tokens[1]);
            double centerY = double.Parse(tokens[2]);
            double startX = double.Parse(tokens[3]);
            double startY = double.Parse(tokens[4]);
            double endX = double.Parse(tokens[5]);
            double endY = double.Parse(tokens[6]);
            char direction = tokens[7][0];

            Surface_Point center = new Surface_Point(centerX, centerY);
            Surface_Point start = new Surface_Point(startX, startY);
            Surface_Point end = new Surface_Point(endX, endY);
            Surface_Arc arc = new Surface_Arc(center, start, end, direction == 'Y');
            arcs.Add(arc);
        }

        // 获取解析结果
        public List<Surface_Point> GetPoints() { return points; }
        /// <summary>
        /// Like GetPoints, returns the internal list itself, so later ParseLine calls keep adding
        /// to a list already handed out.
        /// </summary>
        public List<Surface_Arc> GetArcs() { return arcs; }
    }
}
