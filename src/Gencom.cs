/*
 * Talks to a separate gateway program over its standard input and output. Each request is one text
 * line, and the reply is every line read before the first line starting with STATUS. All instances
 * share one lazily started process and the job and step last opened through them, while each
 * instance keeps its own cached attributes and last-selected layer. Most public methods just
 * format one COM command, and the INFO requests are parsed into matrix rows, attributes or
 * coordinates. Call order matters: COM_get_attribute_val reads what COM_get_feat_index loaded, and
 * IsHaveSlotCenter searches the layer SelectFeature last used.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace SyvoBex
{
    /// <summary>
    /// Genesis命令：每行一个命令发给网关程序(Constant.GETEWAY)，读回数据行和状态行
    /// </summary>
    public class Gencom
    {
        /// <summary>
        /// Static, so every Gencom reuses the process launched by the first request; nothing here
        /// restarts it if it exits.
        /// </summary>
        static Process gateway;                 // 所有Gencom共用一个连接
        static StreamWriter toGenesis;
        static StreamReader fromGenesis;
        /// <summary>
        /// OpenJob skips open_job when the requested job equals curJob, so these must track what
        /// the gateway last opened; getFC and openWork_Layer set them.
        /// </summary>
        static string curJob = "", curStep = "";   // Genesis当前打开的料号和step

        /// <summary>
        /// Filled by COM_get_feat_index and read by COM_get_attribute_val; it stays empty until the
        /// first load.
        /// </summary>
        Dictionary<string, string> attrs = new Dictionary<string, string>();   // 当前特征的属性
        string selLayer = "";                   // SelectFeature选中特征所在的层

        /// <summary>
        /// Holds the data lines of the latest reply joined with newlines; IsDisplay and
        /// SelectFeature read their answers from it.
        /// </summary>
        public string TEXT { get; set; } = "";
        public double FUNCTION_RETURN { get; set; }
        public int GROUP_TABLE { get; set; }
        public double GROUP_ATTR_LIST { get; set; }
        public string HOLE_TABLE { get; set; } = "hole";
        public FeatTable FEAT_TABLE { get; } = new FeatTable();
        /// <summary>
        /// Fourteen rows and one column; getFC stores the opened job in row 12.
        /// </summary>
        public string[,] PCS_table { get; } = new string[14, 1];

        /// <summary>
        /// 按[列, 表, 行]读写的表，表为HOLE_TABLE或层名
        /// </summary>
        public class FeatTable
        {
            /// <summary>
            /// Keys join column, table and row with commas, so [1, "hole", 2] is stored under
            /// "1,hole,2".
            /// </summary>
            Dictionary<string, object> cells = new Dictionary<string, object>();

            public object this[int column, string table, int row]
            {
                get { return cells.TryGetValue(column + "," + table + "," + row, out object v) ? v : 0; }
                set { cells[column + "," + table + "," + row] = value; }
            }
        }

        /// <summary>
        /// Holds the raw feature lines that SelectFeature found. GetModifying casts any INet back
        /// to this type, so an INet of another type fails there.
        /// </summary>
        class Net : INet
        {
            public List<string> Features = new List<string>();
        }

        class Feature : IGeometry
        {
            public double XA { get; set; }
            public double YA { get; set; }
        }

        /// <summary>
        /// 发送一行请求，返回数据行；状态行之前的行都是数据
        /// </summary>
        List<string> Request(string line)
        {
            // The first request starts the gateway with GENESIS_DIR in its environment, so
            // Constant.GENESIS_DIR must be set before this point; later changes to it have no
            // effect.
            if (gateway == null)
            {
                ProcessStartInfo info = new ProcessStartInfo(Constant.GETEWAY);
                info.EnvironmentVariables["GENESIS_DIR"] = Constant.GENESIS_DIR;
                info.UseShellExecute = false;
                info.RedirectStandardInput = true;
                info.RedirectStandardOutput = true;
                gateway = Process.Start(info);
                toGenesis = gateway.StandardInput;
                // Without AutoFlush the command could sit in the buffer while the loop below
                // blocks waiting for its reply.
                toGenesis.AutoFlush = true;
                fromGenesis = gateway.StandardOutput;
            }
            toGenesis.WriteLine(line);
            List<string> data = new List<string>();
            string answer;
            // Stops at the status line, whose value is discarded, or at end of output if the
            // gateway exits. A reply with no status line blocks here.
            while ((answer = fromGenesis.ReadLine()) != null && !answer.StartsWith("STATUS "))
            {
                data.Add(answer);
            }
            TEXT = string.Join("\n", data);
            return data;
        }

        void COM(string command)
        {
            Request("COM " + command);
        }

        List<string> Features(string job, string step, string layer)
        {
            return Request("INFO features " + job + " " + step + " " + layer);
        }

        /// <summary>
        /// 特征行的属性：pad 4个字段、line 6个、arc 9个之后
        /// </summary>
        static Dictionary<string, string> Attributes(string feature)
        {
            string[] f = feature.Split(' ');
            // Pad, line and any other (arc) feature have 4, 6 and 9 fixed fields before the
            // name=value attributes. For example, "pad 1 2 r10 .drill=via .smd" gives .drill = via
            // and .smd = "". A repeated attribute name makes ToDictionary throw.
            int skip = f[0] == "pad" ? 4 : f[0] == "line" ? 6 : 9;
            return f.Skip(skip).Select(a => a.Split('=')).ToDictionary(a => a[0], a => a.Length > 1 ? a[1] : "");
        }

        /// <summary>
        /// 层上第index个特征(从0数)的属性，没有该特征时为空
        /// </summary>
        Dictionary<string, string> Attributes(string job, string step, string layer, int index)
        {
            List<string> features = Features(job, step, layer);
            // The index counts from 0, and the whole feature list is fetched from the gateway on
            // each call.
            return index < features.Count ? Attributes(features[index]) : new Dictionary<string, string>();
        }

        static double AttrValue(Dictionary<string, string> a, string name)
        {
            // A missing attribute gives 0, a value that parses in the current culture gives its
            // number, and any other value gives 1. So .smd with no value reads as 1.
            if (!a.TryGetValue(name, out string v))
                return 0;
            return double.TryParse(v, out double d) ? d : 1;
        }

        /// <summary>
        /// 命令作用于当前料号：不是当前的先打开
        /// </summary>
        void OpenJob(string job)
        {
            if (job != curJob)
                getFC(job);
        }

        public void getFC(string job)
        {
            COM("open_job,job=" + job);
            // Recording the job lets later commands on the same job skip reopening it through
            // OpenJob.
            PCS_table[12, 0] = curJob = job;
        }

        public List<Matrix> get_matrix(string job)
        {
            // Each matrix line is space-separated as index, name, context, type, polarity and
            // side, and row and name both get the name. A non-integer first field makes int.Parse
            // throw.
            return Request("INFO matrix " + job).Select(l => l.Split(' ')).Select(m => new Matrix
            {
                index = int.Parse(m[0]),
                row = m[1],
                name = m[1],
                context = m[2],
                type = m[3],
                polarity = m[4],
                side = m[5]
            }).ToList();
        }

        public List<Matrix> get_inner_layer(string job, string polarity)
        {
            // Any board layer whose side is neither top nor bottom counts as inner, so the demo
            // job's drl layer, whose side is none, is listed too.
            return get_matrix(job).FindAll(m => m.context == "board" && m.polarity == polarity && m.side != "top" && m.side != "bottom");
        }

        public List<Matrix> get_out_layer(string job, string polarity)
        {
            return get_matrix(job).FindAll(m => m.context == "board" && m.polarity == polarity && (m.side == "top" || m.side == "bottom"));
        }

        public void createLayer(string job, string layer, string context, string polarity, string type, string insLayer)
        {
            OpenJob(job);
            COM("create_layer,layer=" + layer + ",context=" + context + ",type=" + type + ",polarity=" + polarity + ",ins_layer=" + insLayer);
        }

        public void COM_delete_layer(string job, string layer)
        {
            OpenJob(job);
            COM("delete_layer,layer=" + layer);
        }

        public void COM_copy_layer(string job, string srcStep, string srcLayer, string dstStep, string dstLayer, string mode, string invert, string offsetX, string offsetY, string rotation)
        {
            OpenJob(job);
            COM("copy_layer,source_job=" + job + ",source_step=" + srcStep + ",source_layer=" + srcLayer + ",dest=layer_name,dest_step=" + dstStep + ",dest_layer=" + dstLayer + ",mode=" + mode + ",invert=" + invert + ",offset_x=" + offsetX + ",offset_y=" + offsetY + ",rotation=" + rotation);
        }

        public void openWork_Layer(string job, string step, string layer)
        {
            // Opens the step without going through OpenJob. It records the job and step so that
            // MatrixRead, SelectFeature and IsHaveSlotCenter use them.
            COM("open_entity,job=" + job + ",type=step,name=" + step + ",iconic=no");
            curJob = job;
            curStep = step;
            work_layer(layer);
        }

        public void open_entity(string job, string step, string layer)
        {
            openWork_Layer(job, step, layer);
            // GROUP_TABLE becomes the number of features on the layer, read after the open.
            GROUP_TABLE = Features(job, step, layer).Count;
        }

        public void COM_open_entity(string job, string step, string layer)
        {
            open_entity(job, step, layer);
        }

        public void work_layer(string layer)
        {
            COM("work_layer,name=" + layer);
        }

        public void COM_work_layer(string layer)
        {
            work_layer(layer);
        }

        public void COM_get_work_layer(string job)
        {
            OpenJob(job);
            COM("get_work_layer");
        }

        /// <summary>
        /// 工作层不在matrix中返回2
        /// </summary>
        public int IsDisplay()
        {
            // The reply's data line is the work layer's name, which Request leaves in TEXT.
            COM("get_work_layer");
            string layer = TEXT;
            // Returns 0 when the work layer appears in the current job's matrix, otherwise 2.
            return get_matrix(curJob).Exists(m => m.name == layer) ? 0 : 2;
        }

        public void COM_get_feat_index(string job, string step, string layer, string mode, int index)
        {
            // Stores the 0-based index and caches that feature's attributes for
            // COM_get_attribute_val; an index past the end caches an empty set, so later reads
            // give 0.
            GROUP_ATTR_LIST = index;
            attrs = Attributes(job, step, layer, index);
        }

        public void MatrixRead(string layer, int index)
        {
            COM_get_feat_index(curJob, curStep, layer, "e", index);
        }

        public void COM_get_attr_val_by_name(string job, string step, string layer, string mode, double index, string name)
        {
            // The index is truncated to int, so 2.7 reads the feature at 0-based index 2.
            FUNCTION_RETURN = AttrValue(Attributes(job, step, layer, (int)index), name);
        }

        public double COM_get_attribute_val(string none, string notNone, string group, string name)
        {
            // Only name is used. The value comes from the attributes cached by the last
            // COM_get_feat_index or MatrixRead, so one of those must run first.
            FUNCTION_RETURN = AttrValue(attrs, name);
            return FUNCTION_RETURN;
        }

        /// <summary>
        /// 选中层的第index个特征(从1数)，返回选中数量
        /// </summary>
        public int SelectFeature(ref INet net, string layer, object index)
        {
            int i = Convert.ToInt32(index);
            // Clears first so that earlier selections do not add to the count read below.
            COM_sel_reset();
            COM("sel_layer_feat,operation=select,layer=" + layer + ",index=" + i);
            COM_get_select_count();
            // TEXT must hold just an integer here; anything else makes Convert.ToInt32 throw.
            int count = Convert.ToInt32(TEXT);
            Net selected = new Net();
            if (count > 0)
                selected.Features.Add(Features(curJob, curStep, layer)[i - 1]);
            // Remembered so that IsHaveSlotCenter searches this layer.
            selLayer = layer;
            net = selected;
            return count;
        }

        public IGeometry[] GetModifying(INet net)
        {
            // Fields 1 and 2 of each feature line are X and Y: a pad's centre, or a line's or
            // arc's start.
            return ((Net)net).Features.Select(f => f.Split(' ')).Select(f => (IGeometry)new Feature
            {
                XA = double.Parse(f[1]),
                YA = double.Parse(f[2])
            }).ToArray();
        }

        /// <summary>
        /// 层上是否有槽(线)的中点与孔重合
        /// </summary>
        public bool IsHaveSlotCenter(IGeometry[] geo)
        {
            foreach (string[] f in Features(curJob, curStep, selLayer).Select(l => l.Split(' ')).Where(f => f[0] == "line"))
            {
                double mx = (double.Parse(f[1]) + double.Parse(f[3])) / 2;
                double my = (double.Parse(f[2]) + double.Parse(f[4])) / 2;
                if (geo.Any(g => Math.Abs(g.XA - mx) <= 0.001 && Math.Abs(g.YA - my) <= 0.001))
                    return true;
            }
            return false;
        }

        public void selFeatureIndex(int index)
        {
            // Converts a 0-based index to the 1-based index the command takes.
            COM("sel_layer_feat,operation=select,index=" + (index + 1));
        }

        public void selSymbol(int size)
        {
            COM("sel_options,tolerance=" + size);
        }

        public void COM_sel_layer_all()
        {
            COM("sel_all_feat");
        }

        public void COM_filter_set(string name, object value, int number = 1)
        {
            // The value is appended through its ToString, so a double uses the current culture's
            // decimal separator.
            COM("filter_set,filter_name=popup,update_popup=no," + name + "=" + value + ",number=" + number);
        }

        public void COM_filter_reset()
        {
            COM("filter_reset,filter_name=popup");
        }

        public void COM_FILTER_RESET()
        {
            COM_filter_reset();
        }

        public void COM_FILTER_SET_TYPE(string type)
        {
            // The type names a polarity and is lowercased, so "Positive" sends polarity=positive.
            COM_filter_set("polarity", type.ToLower());
        }

        public void COM_set_filter_defaults()
        {
            COM("filter_set_defaults,filter_name=popup");
        }

        public void COM_set_filter_units(string units)
        {
            COM("filter_units,filter_name=popup,units=" + units);
        }

        public void COM_get_select_count()
        {
            COM("get_select_count");
        }

        public void COM_sel_feat_operation(string operation)
        {
            // The operation is appended to sel_, so "delete" sends COM sel_delete.
            COM("sel_" + operation);
        }

        public void COM_sel_reset()
        {
            COM("sel_clear_feat");
        }

        public void COM_sel_change_symbol(string symbol)
        {
            COM("sel_change_sym,symbol=" + symbol + ",reset_angle=no");
        }

        public void COM_change_symbol(string symbol)
        {
            COM_sel_change_symbol(symbol);
        }

        public void COM_sel_delete_atr()
        {
            COM("sel_delete_atr");
        }

        public void COM_sel_ref_feat(string layers, string mode, string refLayer, double fromSize, double toSize)
        {
            COM("sel_ref_feat,layers=" + layers + ",use=filter,mode=" + mode + ",ref_layer=" + refLayer + ",f_size=" + fromSize + ",t_size=" + toSize);
        }

        public void COM_SEL_INCLUDE_FEAT()
        {
            COM("sel_options,mode=include");
        }

        public void COM_SEL_EXCLUDE_FEAT()
        {
            COM("sel_options,mode=exclude");
        }

        public void COM_SEL_CHANGE_UNITS(string units)
        {
            COM_units(units);
        }

        public void COM_units(string units)
        {
            COM("units,type=" + units);
        }

        public void COM_undo()
        {
            COM("undo");
        }

        public void COM_display_layer(string layer, string display)
        {
            COM("display_layer,name=" + layer + ",display=" + display + ",number=1");
        }

        public void COM_clear_layers()
        {
            COM("clear_layers");
        }

        public void COM_affected_layer(string affected)
        {
            COM("affected_layer,mode=all,affected=" + affected);
        }

        public void COM_affected_layer3(string layer, string affected)
        {
            COM("affected_layer,name=" + layer + ",mode=single,affected=" + affected);
        }

        public void COM_from_work_layer_edit(string mode, int count)
        {
            COM("from_work_layer_edit,mode=" + mode + ",count=" + count);
        }

        public void AddMsg(string msg)
        {
            Console.WriteLine(msg);
        }

        public void OutputMessageBoxLine(string msg, bool flag = true)
        {
            Console.WriteLine(msg);
        }
    }
}
