/*
 * Tests that check the geometry helpers in Geometry, DRC, Surface and Line against coordinates
 * worked out by hand. Each test builds its points or segments, calls one helper and compares the
 * result to 6 or 9 decimal places. The assembly attribute below turns off parallel test runs for
 * the whole test assembly. As a result, the other test classes, which set static Constant fields
 * and use shared files and a database, never run at the same time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SyvoBex.Tests
{
    public class GeometryTests
    {
        /// <summary>
        /// Compares both coordinates to 6 decimal places.
        /// </summary>
        static void Near(double x, double y, Point p)
        {
            Assert.Equal(x, p.X, 6);
            Assert.Equal(y, p.Y, 6);
        }

        [Fact]
        public void CircleCenter_gives_both_centres_of_the_radius_through_two_points()
        {
            // A radius-2 circle passes through (0,0) and (2,2) when centred at (0,2) or at (2,0),
            // since each of these is 2 away from both points. (0,2) is expected first.
            Point[] c = Geometry.CircleCenter(new Point { X = 0, Y = 0 }, new Point { X = 2, Y = 2 }, 2);
            Near(0, 2, c[0]);
            Near(2, 0, c[1]);
        }

        [Fact]
        public void Slot_extension_and_farthest_point()
        {
            // (3,4) lies 5 from the origin. Going 5 further along the same direction (0.6,0.8)
            // gives (6,8).
            Near(6, 8, Geometry.GetSlotAddPoint(new Point { X = 0, Y = 0 }, new Point { X = 3, Y = 4 }, 5));
            // Measured from the origin, the candidates lie √2, 3 and 2 away, so (-3,0) is the
            // farthest.
            Near(-3, 0, Geometry.ComparePoint(new Point(), new Point { X = 1, Y = 1 }, new Point { X = -3, Y = 0 }, new Point { X = 2, Y = 0 }));
        }

        [Fact]
        public void CircleInsect_gives_the_points_on_both_circles()
        {
            // Subtracting x²+(y−50)²=6400 from x²+y²=10000 gives 100y−2500=3600, so y=61 and
            // x²=10000−3721=6279. The negative x is expected first.
            List<Point> p = Geometry.CircleInsect(new Circle(0, 0, 100), new Circle(0, 50, 80));
            Assert.Equal(2, p.Count);
            Near(-Math.Sqrt(6279), 61, p[0]);
            Near(Math.Sqrt(6279), 61, p[1]);
            // The centres are 5 apart and both radii are 5, so the half-chord is √(25−6.25)≈4.33
            // and the two points lie about 8.66 apart.
            Circle a = new Circle(10, 20, 5), b = new Circle(13, 24, 5);
            p = Geometry.CircleInsect(a, b);
            Assert.Equal(2, p.Count);
            Assert.True(Geometry.distance(p[0], p[1]) > 8);
            foreach (Point q in p)
            {
                Assert.Equal(5, Geometry.distance(q, new Point { X = a.X, Y = a.Y }), 6);
                Assert.Equal(5, Geometry.distance(q, new Point { X = b.X, Y = b.Y }), 6);
            }
        }

        [Fact]
        public void Circle_line_intersection_has_none_one_or_two_points()
        {
            // A unit circle at the origin is tested against horizontal segments from x=−5 to 5. At
            // y=2 the segment misses, at y=1 it touches at (0,1), and at y=0 it crosses at (−1,0)
            // and (1,0).
            Assert.Empty(DRC.get_a_circle_line_intersection_pointnew(0, 0, 1, -5, 2, 5, 2));
            List<Point> tangent = DRC.get_a_circle_line_intersection_pointnew(0, 0, 1, -5, 1, 5, 1);
            Near(0, 1, tangent.Single());
            List<Point> two = DRC.get_a_circle_line_intersection_pointnew(0, 0, 1, -5, 0, 5, 0);
            Near(-1, 0, two[0]);
            Near(1, 0, two[1]);
        }

        [Fact]
        public void Surface_minimum_spacing_over_points_and_arcs()
        {
            Surface s = new Surface();
            Assert.Equal(Math.Sqrt(164), s.get_from_list(new[] { "OB 0 0 I", "OS 0 0", "OS 30 0", "OA 10 10 10 12 8 10 Y", "OE" }), 9);
            // An empty list yields 0.
            Assert.Equal(0, s.get_from_list(new string[0]));
            Assert.Equal(8 * Math.Sqrt(2) - 10, s.get_from_list(new[] { "OS 8 8", "OA 0 0 0 10 10 0 Y" }), 9);
            Assert.Equal(Math.Sqrt(Math.Pow(99 + Math.Sqrt(0.5), 2) + 0.5), s.get_from_list(new[] { "OA 0 0 1 0 0 1 N", "OA 100 0 101 0 100 1 N" }), 9);
        }

        [Fact]
        public void Line_length_text_and_closest_endpoints()
        {
            Line a = new Line { XS = 0, YS = 0, XE = 10, YE = 0 };
            Line b = new Line { XS = 13, YS = 4, XE = 20, YE = 4 };
            Assert.Equal(10, a.Length);
            Assert.Equal("Line [Start: (0, 0), End: (10, 0)]", a.ToString());
            // a's end (10,0) and b's start (13,4) form the nearest pair, 5 apart as a 3-4-5
            // triangle. The remaining two ends become E1 and E2.
            var c = a.FindClosestEndpoints(b);
            Assert.Equal((10.0, 0.0), c.S1);
            Assert.Equal((13.0, 4.0), c.S2);
            Assert.Equal((0.0, 0.0), c.E1);
            Assert.Equal((20.0, 4.0), c.E2);
            Assert.Equal(5, c.Length, 9);
        }

        [Fact]
        public void Line_connected_and_overlapping()
        {
            Line a = new Line { XS = 0, YS = 0, XE = 10, YE = 0 };
            // A gap of 0.003 between ends still counts as connected, while 0.1 does not, so the
            // tolerance lies between these two values.
            Assert.True(a.IsConnected(new Line { XS = 10, YS = 5, XE = 10.003, YE = 0 }));
            Assert.False(a.IsConnected(new Line { XS = 10.1, YS = 0, XE = 20, YE = 0 }));
            // The reversed segment 0.001 above counts as overlapping. Meeting only at an end, or
            // running parallel 1 apart, does not.
            Assert.True(a.IsOverlapping(new Line { XS = 15, YS = 0.001, XE = 5, YE = 0.001 }));
            Assert.False(a.IsOverlapping(new Line { XS = 10, YS = 0, XE = 20, YE = 0 }));
            Assert.False(a.IsOverlapping(new Line { XS = 0, YS = 1, XE = 10, YE = 1 }));
        }

        [Fact]
        public void Foot_point_on_a_sloped_and_a_vertical_segment()
        {
            Line sloped = new Line { XS = 0, YS = 10, XE = 10, YE = 20 };
            // The expected out length, √200, equals the sloped segment's own length. For (2,18)
            // the foot falls at (5,15), inside the segment.
            Assert.True(sloped.IsFootPointOnLineSegment(2, 18, out double length));
            Assert.Equal(Math.Sqrt(200), length, 9);
            // For (20,40) the projection lies past the end, and for (−10,0) it lies before the
            // start.
            Assert.False(sloped.IsFootPointOnLineSegment(20, 40, out length));
            Assert.False(sloped.IsFootPointOnLineSegment(-10, 0, out length));
            Line vertical = new Line { XS = 5, YS = 0, XE = 5, YE = 10 };
            // On the vertical segment the foot is (5,4), inside, for (8,4), and (5,14), past the
            // end, for (8,14).
            Assert.True(vertical.IsFootPointOnLineSegment(8, 4, out length));
            Assert.False(vertical.IsFootPointOnLineSegment(8, 14, out length));
        }
    }
}
