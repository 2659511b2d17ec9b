/*
 * Runs the library end to end against a gateway program placed next to the executable. It copies
 * the demo job into a temporary folder, then lists inner and outer layers and calls
 * CloseHole.bt_start. It then prints what is left on the drill layer, the stamp holes and tabs for
 * one line, a surface spacing and an INI round trip.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace SyvoBex.Example
{
    /// <summary>
    /// SyvoBex的示例：料号层、删除跳孔、邮票孔、表面间距、INI
    /// </summary>
    static class Program
    {
        static void Main()
        {
            // 料号demo.job复制到临时目录，由Genesis替身打开
            string here = AppDomain.CurrentDomain.BaseDirectory;
            string dir = Path.Combine(Path.GetTempPath(), "syvobex-example");
            Directory.CreateDirectory(dir);
            // Overwriting restores the original job on every run, because the gateway writes its
            // edits back into this file.
            File.Copy(Path.Combine(here, "demo.job"), Path.Combine(dir, "demo.job"), true);
            // Both values must be set before the first Gencom request, because that request starts
            // the gateway with this folder.
            Constant.GENESIS_DIR = dir;
            Constant.GETEWAY = Path.Combine(here, "genesis.exe");

            General general = new General();
            Console.WriteLine("inner layers: " + string.Join(", ", general.get_inner_layer("demo", "positive").Select(m => m.name)));
            Console.WriteLine("outer layers: " + string.Join(", ", general.get_out_layer("demo", "positive").Select(m => m.name)));
            Console.WriteLine("skip holes deleted: " + CloseHole.bt_start("demo", "pcs"));
            string[] job = File.ReadAllLines(Path.Combine(dir, "demo.job"));
            // Reads the job file directly and prints the lines between the drl layer header and
            // the next layer header.
            Console.WriteLine("drill layer left:\n  " + string.Join("\n  ", job.SkipWhile(l => l != "layer drl board drill positive none").Skip(1).TakeWhile(l => !l.StartsWith("layer "))));

            Stamp stamp = new Stamp
            {
                连接位槽宽 = 2, 连接位长度 = 6, 连接位形状 = 连接形状.直线,
                邮票孔孔径 = 0.5, 邮票孔孔数 = 3, 邮票孔间距 = 1, 邮票孔位置 = 邮票位置.中间,
                搜索区域直径 = 10, 是否加邮票孔 = true, 单线或双线添加 = 1
            };
            List<Coord> holes = new List<Coord>();
            List<Arc> tabs = new List<Arc>();
            new AddStamp().坐标记算_线(stamp, 50, 1, new Line { XS = 0, YS = 0, XE = 100, YE = 0 }, ref holes, ref tabs);
            foreach (Coord h in holes)
                Console.WriteLine("stamp hole: (" + h.x + ", " + h.y + ") r " + h.r);
            foreach (Arc a in tabs)
                Console.WriteLine("tab end: (" + a.XS + ", " + a.YS + ") -> (" + a.XE + ", " + a.YE + ") centre (" + a.Cx + ", " + a.Cy + ")" + (a.IsClockwise ? " cw" : " ccw"));

            Console.WriteLine("surface minimum spacing: " + new Surface().get_from_list(new[] { "OB 0 0 I", "OS 0 0", "OS 3 4", "OS 10 0", "OE" }));

            string ini = Path.Combine(dir, "syvobex.ini");
            DoingIni.IniWrite("job", "name", "demo", ini);
            Console.WriteLine("ini [job] name = " + DoingIni.IniReadValue("job", "name", ini));
        }
    }
}
