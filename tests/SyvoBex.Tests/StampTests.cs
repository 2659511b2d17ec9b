/*
 * Tests that check where AddStamp puts stamp holes (Coord) and tab ends (Arc) for a click near a
 * line or an arc. Tab builds the shared settings, and each call appends its results to the holes
 * and tabs lists passed by ref. xUnit creates a new class instance for each test, so these lists
 * start empty every time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace SyvoBex.Tests
{
    public class StampTests
    {
        AddStamp add = new AddStamp();
        Line line = new Line { XS = 0, YS = 0, XE = 100, YE = 0 };
        List<Coord> holes = new List<Coord>();
        List<Arc> tabs = new List<Arc>();

        /// <summary>
        /// With these values the tests expect three holes 1 apart with radius 0.25, tab ends 3
        /// either side of the click and 1 off the path, and nothing when the click lies more than 5
        /// from the path. rows sets how many hole rows are added.
        /// </summary>
        static Stamp Tab(int rows = 1)
        {
            return new Stamp
            {
                连接位槽宽 = 2, 连接位长度 = 6, 连接位形状 = 连接形状.直线, 连接弧直径 = 3,
                邮票孔孔径 = 0.5, 邮票孔孔数 = 3, 邮票孔间距 = 1, 邮票孔位置 = 邮票位置.中间,
                搜索区域直径 = 10, 是否加邮票孔 = true, 单线或双线添加 = rows
            };
        }

        static void Near(double x, double y, double ax, double ay)
        {
            Assert.Equal(x, ax, 6);
            Assert.Equal(y, ay, 6);
        }

        [Fact]
        public void Three_holes_on_one_row_and_round_tab_ends_on_a_line()
        {
            // The click at (50,1) projects to x=50 on the line, giving holes at 49, 50 and 51. The
            // tab ends are centred at x=47 and x=53 on the line and span y=±1. The first end turns
            // counter-clockwise and the second clockwise.
            add.坐标记算_线(Tab(), 50, 1, line, ref holes, ref tabs);
            Assert.Equal(new[] { "49,0,0.25", "50,0,0.25", "51,0,0.25" }, holes.Select(h => h.x + "," + h.y + "," + h.r));
            Assert.Equal(2, tabs.Count);
            Near(47, 1, tabs[0].XS, tabs[0].YS);
            Near(47, -1, tabs[0].XE, tabs[0].YE);
            Near(47, 0, tabs[0].Cx, tabs[0].Cy);
            Near(53, 1, tabs[1].XS, tabs[1].YS);
            Near(53, 0, tabs[1].Cx, tabs[1].Cy);
            Assert.False(tabs[0].IsClockwise);
            Assert.True(tabs[1].IsClockwise);
        }

        [Fact]
        public void Two_rows_go_one_after_the_other()
        {
            add.坐标记算_线(Tab(2), 50, -1, line, ref holes, ref tabs);
            // The two rows sit at y=+1 and y=−1, and the +1 row comes first even though the click
            // is below the line.
            Assert.Equal(new[] { "49,1", "50,1", "51,1", "49,-1", "50,-1", "51,-1" }, holes.Select(h => h.x + "," + h.y));
        }

        [Fact]
        public void Inch_units_divide_every_length_left_side_and_arc_ends()
        {
            Stamp s = Tab();
            s.邮票孔位置 = 邮票位置.左侧;
            s.连接位形状 = 连接形状.圆弧;
            // With "inch", every length is divided by 25.4. The left-side row sits 1/25.4 off the
            // line. The arc tab end starts 1.5/25.4 off the line, half of the 3 value, instead of
            // half the slot width.
            add.坐标记算_线(s, 2, 0.1, new Line { XS = 0, YS = 0, XE = 4, YE = 0 }, ref holes, ref tabs, "inch");
            Near(2 - 1 / 25.4, 1 / 25.4, holes[0].x, holes[0].y);
            Assert.Equal(0.25 / 25.4, holes[0].r, 9);
            Near(2 - 3 / 25.4, 1.5 / 25.4, tabs[0].XS, tabs[0].YS);
            Near(2 - 3 / 25.4, 0, tabs[0].Cx, tabs[0].Cy);
        }

        [Fact]
        public void A_click_outside_the_search_area_adds_nothing()
        {
            // 5.5 from the line and 9.5 from the radius-10 arc are both beyond the search radius
            // of 5.
            add.坐标记算_线(Tab(), 50, 5.5, line, ref holes, ref tabs);
            add.坐标计算_弧(Tab(), 0, 0.5, new Arc { XS = 10, YS = 0, XE = 0, YE = 10, Cx = 0, Cy = 0 }, ref holes, ref tabs);
            Assert.Empty(holes);
            Assert.Empty(tabs);
        }

        [Fact]
        public void Holes_and_tab_ends_follow_a_quarter_circle()
        {
            // The click (8,8) lies at angle π/4 on the radius-10 arc. A spacing of 1 becomes 0.1
            // rad, and a tab offset of 3 becomes 0.3 rad, with tab ends at radius 9 and 11.
            add.坐标计算_弧(Tab(), 8, 8, new Arc { XS = 10, YS = 0, XE = 0, YE = 10, Cx = 0, Cy = 0 }, ref holes, ref tabs);
            double a = Math.PI / 4;
            Assert.Equal(3, holes.Count);
            Near(10 * Math.Cos(a - 0.1), 10 * Math.Sin(a - 0.1), holes[0].x, holes[0].y);
            Near(10 * Math.Cos(a), 10 * Math.Sin(a), holes[1].x, holes[1].y);
            Near(10 * Math.Cos(a + 0.1), 10 * Math.Sin(a + 0.1), holes[2].x, holes[2].y);
            Near(9 * Math.Cos(a - 0.3), 9 * Math.Sin(a - 0.3), tabs[0].XS, tabs[0].YS);
            Near(11 * Math.Cos(a - 0.3), 11 * Math.Sin(a - 0.3), tabs[0].XE, tabs[0].YE);
            Near(10 * Math.Cos(a - 0.3), 10 * Math.Sin(a - 0.3), tabs[0].Cx, tabs[0].Cy);
            Near(10 * Math.Cos(a + 0.3), 10 * Math.Sin(a + 0.3), tabs[1].Cx, tabs[1].Cy);
        }

        [Fact]
        public void Foot_gap_and_side_points_on_a_line()
        {
            double d = 0;
            Coord f = add.VCFPTL(30, 4, line, ref d);
            Near(30, 0, f.x, f.y);
            Assert.Equal(4, d);
            // The split leaves a 10-wide gap centred on the foot (25 to 35). Near the start at x=2
            // only one piece remains.
            List<Line> pieces = add.FTPTTP(30, 4, line, 10);
            Assert.Equal("Line [Start: (0, 0), End: (25, 0)]|Line [Start: (35, 0), End: (100, 0)]", string.Join("|", pieces));
            Assert.Single(add.FTPTTP(2, 4, line, 10));
            List<Coord> two = add.TAPSAFAGP(30, 0, line, 5);
            Near(25, 0, two[0].x, two[0].y);
            Near(35, 0, two[1].x, two[1].y);
            // Of the two points 25 and 35, the one nearer to (40,0) is returned.
            Assert.Equal(35, add.rTAPSAFAGP(30, 0, line, 5, new Coord { x = 40, y = 0 }).x);
            Near(30, -2, add.oneCoord(30, 0, line, -2).x, add.oneCoord(30, 0, line, -2).y);
            // Three collinear points yield null.
            Assert.Null(add.get_circle(0, 0, 1, 1, 2, 2));
        }
    }
}
