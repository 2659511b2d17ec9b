using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace SyvoBex
{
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

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Coord VCFPTL(double mouneX, double mouneY, Line line, ref double 点到垂足的距离)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public List<Line> FTPTTP(double xc, double yc, Line n, double s)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public List<Coord> TAPSAFAGP(double dx, double dy, Line n, double s)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Coord rTAPSAFAGP(double dx, double dy, Line n, double s, Coord c)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Coord oneCoord(double mx, double my, Line n, double s)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Arc get_circle(double x1, double y1, double x2, double y2, double x3, double y3)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void 坐标记算_线(Stamp stamp, double mouneX, double mouneY, Line line, ref List<Coord> 孔坐标, ref List<Arc> 连接位坐标, string units = "mm")
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void 坐标计算_弧(Stamp stamp, double mouneX, double mouneY, Arc arc, ref List<Coord> 孔坐标, ref List<Arc> 连接位坐标, string units = "mm")
		{
		}
	}
}
