/*
 * Holds plain records for layers, pads and text, and computes stamp holes and tab end caps along a
 * line or arc picked near a mouse point. Each coordinate method first rejects a pick farther than
 * half the search diameter from the line or circle. It then passes a position function to a shared
 * helper, which maps a signed distance t from the pick's foot to a point and a unit tangent.
 * Results are appended to the caller's existing lists.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace SyvoBex
{
	/// <summary>
	/// Layer record; the two laser flags start as true, and every other property starts at its type
	/// default.
	/// </summary>
	public class Matrix
	{
		public int index { get; set; }

		public string row { get; set; }

		public string type { get; set; }

		public string name { get; set; }

		public string context { get; set; }

		public string layer_type { get; set; }

		public string layer_base_type { get; set; }

		public string polarity { get; set; }

		public string side { get; set; }

		public string drl_start { get; set; }

		public string drl_end { get; set; }

		public string foil_side { get; set; }

		public string sheet_side { get; set; }

		public string cu { get; set; }

		public string fill_type { get; set; }

		public int? bindlayer { get; set; }

		public int? bond { get; set; }

		public string add_maoding { get; set; }

		public int? maoding_times { get; set; }

		public double min_hole { get; set; }

		public int? buried_corner_pinHole { get; set; }

		public string laser_drill_bakong_lay { get; set; }

		public string laser_dump_blind_drl_lay { get; set; }

		public int drill_start_lay_number { get; set; }

		public int drill_end_lay_number { get; set; }

		public string is_laser_dump { get; set; }

		public string add_laser_dump { get; set; }

		public string laser_mir { get; set; }

		public string drill_side { get; set; }

		public int laser_deep_layers { get; set; }

		public bool laser_test_hole_exists { get; set; } = true;


		public bool laser_solder_mask_exists { get; set; } = true;


		public Dictionary<string, object> ExtraProperties { get; set; }
	}
	public class Pad
	{
		public int Serial { get; set; }

		public double X { get; set; }

		public double Y { get; set; }

		public double r { get; set; }

		public string POS { get; set; }

		public string rect { get; set; }

		public string sym { get; set; }

		public List<string> attribute { get; set; }

		public double angle { get; set; }
	}
	public class Text
	{
		public int Serial { get; set; }

		public double X { get; set; }

		public double Y { get; set; }

		public double xsize { get; set; }

		public double ysize { get; set; }

		public double wsize { get; set; }

		public string font { get; set; }

		public string s { get; set; }

		public string POS { get; set; }

		public List<string> attribute { get; set; }
	}
	public class AddStamp
	{
		private Gencom gen;

		/// <summary>
		/// Projects the point onto the infinite line through the endpoints, so the foot can lie
		/// past either end. Example: point (2,3) on (0,0)-(4,0) gives t 0.5, foot (2,0), distance
		/// 3.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Coord VCFPTL(double mouneX, double mouneY, Line line, ref double 点到垂足的距离)
		{
			double dx = line.XE - line.XS;
			double dy = line.YE - line.YS;
			double t = ((mouneX - line.XS) * dx + (mouneY - line.YS) * dy) / (dx * dx + dy * dy);
			Coord f = new Coord { x = line.XS + t * dx, y = line.YS + t * dy };
			点到垂足的距离 = Math.Sqrt((mouneX - f.x) * (mouneX - f.x) + (mouneY - f.y) * (mouneY - f.y));
			return f;
		}

		/// <summary>
		/// Cuts a gap of width s centred on the foot, where tf is the foot's distance from the
		/// start; a piece is kept only if its length is positive. Example: length 10, tf 4, s 2
		/// gives 0..3 and 5..10.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public List<Line> FTPTTP(double xc, double yc, Line n, double s)
		{
			double d = 0;
			Coord f = VCFPTL(xc, yc, n, ref d);
			var u = 方向(n);
			double tf = (f.x - n.XS) * u.X + (f.y - n.YS) * u.Y;
			List<Line> lines = new List<Line>();
			if (tf - s / 2 > 0)
			{
				lines.Add(new Line { XS = n.XS, YS = n.YS, XE = f.x - s / 2 * u.X, YE = f.y - s / 2 * u.Y });
			}
			if (n.Length - tf - s / 2 > 0)
			{
				lines.Add(new Line { XS = f.x + s / 2 * u.X, YS = f.y + s / 2 * u.Y, XE = n.XE, YE = n.YE });
			}
			return lines;
		}

		/// <summary>
		/// Returns the points s before and after (dx,dy) along the line, with the backward one
		/// first.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public List<Coord> TAPSAFAGP(double dx, double dy, Line n, double s)
		{
			var u = 方向(n);
			return new List<Coord> { new Coord { x = dx - s * u.X, y = dy - s * u.Y }, new Coord { x = dx + s * u.X, y = dy + s * u.Y } };
		}

		/// <summary>
		/// Squared distances pick the same point as true distances; a tie returns the backward
		/// point.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Coord rTAPSAFAGP(double dx, double dy, Line n, double s, Coord c)
		{
			List<Coord> p = TAPSAFAGP(dx, dy, n, s);
			Func<Coord, double> 距离 = q => (q.x - c.x) * (q.x - c.x) + (q.y - c.y) * (q.y - c.y);
			return 距离(p[0]) <= 距离(p[1]) ? p[0] : p[1];
		}

		/// <summary>
		/// Positive s moves the point to the left of the start-to-end direction.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Coord oneCoord(double mx, double my, Line n, double s)
		{
			var u = 方向(n);
			return new Coord { x = mx - s * u.Y, y = my + s * u.X };
		}

		/// <summary>
		/// d is twice the signed triangle area, so collinear points give null. Example:
		/// (1,0),(0,1),(-1,0) gives d 4 and centre (0,0), counterclockwise.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Arc get_circle(double x1, double y1, double x2, double y2, double x3, double y3)
		{
			double d = 2 * (x1 * (y2 - y3) + x2 * (y3 - y1) + x3 * (y1 - y2));
			if (Math.Abs(d) <= Geometry.ZERO)
			{
				return null;
			}
			double s1 = x1 * x1 + y1 * y1;
			double s2 = x2 * x2 + y2 * y2;
			double s3 = x3 * x3 + y3 * y3;
			return new Arc
			{
				XS = x1,
				YS = y1,
				XE = x3,
				YE = y3,
				IsClockwise = d < 0,
				Cx = (s1 * (y2 - y3) + s2 * (y3 - y1) + s3 * (y1 - y2)) / d,
				Cy = (s1 * (x3 - x2) + s2 * (x1 - x3) + s3 * (x2 - x1)) / d
			};
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void 坐标记算_线(Stamp stamp, double mouneX, double mouneY, Line line, ref List<Coord> 孔坐标, ref List<Arc> 连接位坐标, string units = "mm")
		{
			// Only the exact string "inch" rescales the stamp sizes.
			double k = units == "inch" ? Calc.INCH : 1.0;
			double d = 0;
			Coord f = VCFPTL(mouneX, mouneY, line, ref d);
			if (d > stamp.搜索区域直径 / k / 2)
			{
				return;
			}
			var u = 方向(line);
			// The tangent is constant, so t walks along the line from the foot, even past its
			// ends.
			加孔和连接位(stamp, k, t => (f.x + t * u.X, f.y + t * u.Y, u.X, u.Y), ref 孔坐标, ref 连接位坐标);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void 坐标计算_弧(Stamp stamp, double mouneX, double mouneY, Arc arc, ref List<Coord> 孔坐标, ref List<Arc> 连接位坐标, string units = "mm")
		{
			double k = units == "inch" ? Calc.INCH : 1.0;
			// The radius comes from the start point, so the pick is matched against the whole
			// circle, not just the arc's span.
			double r0 = Math.Sqrt((arc.XS - arc.Cx) * (arc.XS - arc.Cx) + (arc.YS - arc.Cy) * (arc.YS - arc.Cy));
			double dm = Math.Sqrt((mouneX - arc.Cx) * (mouneX - arc.Cx) + (mouneY - arc.Cy) * (mouneY - arc.Cy));
			if (Math.Abs(dm - r0) > stamp.搜索区域直径 / k / 2)
			{
				return;
			}
			// 沿圆逆时针走弧长t，v指向圆心
			double 垂足角 = Math.Atan2(mouneY - arc.Cy, mouneX - arc.Cx);
			加孔和连接位(stamp, k, t => (arc.Cx + r0 * Math.Cos(垂足角 + t / r0), arc.Cy + r0 * Math.Sin(垂足角 + t / r0), -Math.Sin(垂足角 + t / r0), Math.Cos(垂足角 + t / r0)), ref 孔坐标, ref 连接位坐标);
		}

		/// <summary>
		/// 线的单位方向
		/// </summary>
		private static (double X, double Y) 方向(Line n)
		{
			return ((n.XE - n.XS) / n.Length, (n.YE - n.YS) / n.Length);
		}

		/// <summary>
		/// 垂足两侧加邮票孔和连接位两端的半圆；位置(t)给出沿u走t处的点和该处的u，v = (-u.y, u.x)
		/// </summary>
		private void 加孔和连接位(Stamp stamp, double k, Func<double, (double X, double Y, double UX, double UY)> 位置, ref List<Coord> 孔坐标, ref List<Arc> 连接位坐标)
		{
			double w = stamp.连接位槽宽 / k;
			if (stamp.是否加邮票孔)
			{
				// With two rows, holes sit at ±w/2 across the tangent; otherwise left gives +w/2,
				// right gives -w/2, and any other choice puts them on the centre line.
				double[] 偏移 = stamp.单线或双线添加 == 2 ? new double[] { w / 2, -w / 2 }
					: new double[] { stamp.邮票孔位置 == 邮票位置.左侧 ? w / 2 : stamp.邮票孔位置 == 邮票位置.右侧 ? -w / 2 : 0.0 };
				foreach (double o in 偏移)
				{
					for (int i = 0; i < stamp.邮票孔孔数; i++)
					{
						// Holes are centred on the foot: 3 holes at spacing 1 give t -1, 0, 1, and
						// 4 holes give -1.5, -0.5, 0.5, 1.5.
						var p = 位置((i - (stamp.邮票孔孔数 - 1) / 2.0) * stamp.邮票孔间距 / k);
						孔坐标.Add(new Coord { x = p.X - o * p.UY, y = p.Y + o * p.UX, r = stamp.邮票孔孔径 / k / 2 });
					}
				}
			}
			double r = (stamp.连接位形状 == 连接形状.圆弧 ? stamp.连接弧直径 : stamp.连接位槽宽) / k / 2;
			foreach (int side in new int[] { -1, 1 })
			{
				var g = 位置(side * stamp.连接位长度 / k / 2);
				// Each cap is a half circle of radius r, centred on the tab end and bulging
				// outward along the tangent; if r is zero the points are collinear and null is
				// added.
				连接位坐标.Add(get_circle(g.X - r * g.UY, g.Y + r * g.UX, g.X + side * r * g.UX, g.Y + side * r * g.UY, g.X + r * g.UY, g.Y - r * g.UX));
			}
		}
	}
}
