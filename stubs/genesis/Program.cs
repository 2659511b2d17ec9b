// 替身：Genesis 2000 的替身（不是Genesis本身）。从标准输入每行读一个请求：
//   COM <命令>,<参数>=<值>,...  |  INFO matrix <job>  |  INFO features <job> <step> <layer>
// 回答数据行，然后一行 "STATUS <n>"。料号数据库：每个料号一个文本文件 $GENESIS_DIR/<job>.job，
// 每次请求时读入，每次改动后写回。不认识的命令回答 STATUS 0，什么也不改。
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace genesis
{
    class Layer
    {
        public string Name, Context, Type, Polarity, Side;
        public List<string> Features = new List<string>();
    }

    static class Program
    {
        static string job = "", workLayer = "";
        static HashSet<string> include;                             // filter_set的include，null为全部
        static Dictionary<string, SortedSet<int>> selected = new Dictionary<string, SortedSet<int>>();

        static string JobFile(string name)
        {
            return Path.Combine(Environment.GetEnvironmentVariable("GENESIS_DIR") ?? ".", name + ".job");
        }

        static List<Layer> Load(string name)
        {
            List<Layer> layers = new List<Layer>();
            if (!File.Exists(JobFile(name)))
                return layers;
            foreach (string line in File.ReadAllLines(JobFile(name)).Where(l => l.Trim() != ""))
            {
                string[] f = line.Trim().Split(' ');
                if (f[0] == "layer")
                    layers.Add(new Layer { Name = f[1], Context = f[2], Type = f[3], Polarity = f[4], Side = f[5] });
                else
                    layers.Last().Features.Add(line.Trim());
            }
            return layers;
        }

        static void Save(List<Layer> layers)
        {
            File.WriteAllLines(JobFile(job), layers.SelectMany(l =>
                new[] { "layer " + l.Name + " " + l.Context + " " + l.Type + " " + l.Polarity + " " + l.Side }.Concat(l.Features)));
        }

        // 特征的固定字段数，其后是属性；符号在最后一个固定字段之前(弧)或就是最后一个
        static int Fixed(string feature)
        {
            string type = feature.Split(' ')[0];
            return type == "pad" ? 4 : type == "line" ? 6 : 9;
        }

        static int SymbolField(string feature)
        {
            string type = feature.Split(' ')[0];
            return type == "pad" ? 3 : type == "line" ? 5 : 7;
        }

        static SortedSet<int> Selection(string layer)
        {
            if (!selected.ContainsKey(layer))
                selected[layer] = new SortedSet<int>();
            return selected[layer];
        }

        // 工作层上选中的特征逐个改写；返回null的删除
        static void ChangeSelected(List<Layer> layers, Func<string, string> change)
        {
            Layer layer = layers.Find(l => l.Name == workLayer);
            if (layer == null)
                return;
            foreach (int i in Selection(workLayer).Reverse())
            {
                string feature = change(layer.Features[i - 1]);
                if (feature == null)
                    layer.Features.RemoveAt(i - 1);
                else
                    layer.Features[i - 1] = feature;
            }
            Save(layers);
        }

        static List<string> Com(string command, Dictionary<string, string> p)
        {
            List<Layer> layers = Load(job);
            Layer work = layers.Find(l => l.Name == workLayer);
            switch (command)
            {
                case "open_job":
                case "open_entity":
                    job = p["job"];
                    break;
                case "work_layer":
                    workLayer = p["name"];
                    break;
                case "create_layer":
                    int at = layers.FindIndex(l => l.Name == p["ins_layer"]);
                    layers.Insert(at < 0 ? layers.Count : at + 1, new Layer { Name = p["layer"], Context = p["context"], Type = p["type"], Polarity = p["polarity"], Side = "none" });
                    Save(layers);
                    break;
                case "delete_layer":
                    layers.RemoveAll(l => l.Name == p["layer"]);
                    selected.Remove(p["layer"]);
                    Save(layers);
                    break;
                case "copy_layer":
                    Layer source = layers.Find(l => l.Name == p["source_layer"]);
                    Layer dest = layers.Find(l => l.Name == p["dest_layer"]);
                    if (source == null)
                        break;
                    if (dest == null)
                        layers.Add(dest = new Layer { Name = p["dest_layer"], Context = source.Context, Type = source.Type, Polarity = source.Polarity, Side = source.Side });
                    dest.Features = new List<string>(source.Features);
                    Save(layers);
                    break;
                case "filter_set":
                    if (p.ContainsKey("include"))
                        include = new HashSet<string>(p["include"].Split(';'));
                    break;
                case "filter_reset":
                    include = null;
                    break;
                case "sel_all_feat":
                    for (int i = 1; work != null && i <= work.Features.Count; i++)
                        if (include == null || include.Contains(work.Features[i - 1].Split(' ')[0]))
                            Selection(workLayer).Add(i);
                    break;
                case "sel_layer_feat":
                    string name = p.ContainsKey("layer") ? p["layer"] : workLayer;
                    Layer layer = layers.Find(l => l.Name == name);
                    int index = int.Parse(p["index"]);
                    if (layer != null && index >= 1 && index <= layer.Features.Count)
                        Selection(name).Add(index);
                    break;
                case "sel_clear_feat":
                    selected.Clear();
                    break;
                case "get_select_count":
                    return new List<string> { Selection(workLayer).Count.ToString() };
                case "get_work_layer":
                    return new List<string> { workLayer };
                case "sel_delete":
                    ChangeSelected(layers, f => null);
                    Selection(workLayer).Clear();
                    break;
                case "sel_change_sym":
                    ChangeSelected(layers, f =>
                    {
                        string[] t = f.Split(' ');
                        t[SymbolField(f)] = p["symbol"];
                        return string.Join(" ", t);
                    });
                    break;
                case "sel_delete_atr":
                    ChangeSelected(layers, f => string.Join(" ", f.Split(' ').Take(Fixed(f))));
                    break;
            }
            return new List<string>();
        }

        static List<string> Info(string[] f)
        {
            List<Layer> layers = Load(f[2]);
            if (f[1] == "matrix")
                return layers.Select((l, i) => (i + 1) + " " + l.Name + " " + l.Context + " " + l.Type + " " + l.Polarity + " " + l.Side).ToList();
            Layer layer = layers.Find(l => l.Name == f[4]);
            return layer == null ? new List<string>() : layer.Features;
        }

        static void Main()
        {
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                List<string> answer;
                if (line.StartsWith("INFO "))
                {
                    answer = Info(line.Split(' '));
                }
                else
                {
                    string[] parts = line.Substring(4).Split(',');
                    Dictionary<string, string> p = parts.Skip(1).Select(a => a.Split(new[] { '=' }, 2))
                        .ToDictionary(a => a[0], a => a.Length > 1 ? a[1] : "");
                    answer = Com(parts[0], p);
                }
                foreach (string data in answer)
                    Console.WriteLine(data);
                // Every request answers status 0, even a failed one; the real program reports a
                // failed command with a nonzero status.
                Console.WriteLine("STATUS 0");
            }
        }
    }
}
