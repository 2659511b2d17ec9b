/*
 * Reworks a job's drill layer through one shared Gencom instance. Both entry points store the step
 * in WorkStep and call close_hole1. close_hole1 creates two helper layers beside the drill layer,
 * walks every drill feature, runs the delete operation on those that pass the slot-center check
 * and records the rest in FEAT_TABLE. bt_start first prunes board layers with del_layer.
 * bt_start_Click follows a non-zero deletion count with close_hole, which changes symbols and
 * attributes across the three layers and ends by copying the grown layer under the drill layer's
 * name.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Windows.Media;
using System.Windows.Documents;
using System.Windows;
using Microsoft.VisualBasic;

namespace SyvoBex
{
public static class CloseHole
    {
        /// <summary>
        /// Shared by every method and both entry points, so any state it keeps between calls
        /// carries from one step of the flow to the next.
        /// </summary>
        static Gencom gen = new Gencom();
        /// <summary>
        /// Read by close_hole1 and close_hole; it stays empty until an entry point assigns it, so
        /// those methods are reached only through bt_start or bt_start_Click.
        /// </summary>
        static string WorkStep = "";     // 工作层
        static string DrlLayer = "drl";             // 钻孔原层
        /// <summary>
        /// The two helper layers are removed and created again by close_hole1 on each run, and
        /// close_hole removes both once the layer swap is done.
        /// </summary>
        static string NvLayer = "drl_nv";           // 钻带层
        static string Nv_szLayer = "drl_szHole";    // 跳孔生长层

        /// <summary>删除跳孔</summary>
        public static List<Hole2Slot> bt_start_Click(string job, string workStep)
        {
            WorkStep = workStep;
            List<Hole2Slot> List_rels = new List<Hole2Slot>();
            double count = close_hole1(job); //删除跳孔
            // close_hole runs only when at least one feature was deleted; with a count of 0 the
            // caller gets the empty list created above.
            if (count > 0)
            {
                gen.AddMsg(job + "<主>删除跳孔：有" + count.ToString() + "个跳孔被删除！");
                List_rels = close_hole(job);
            }
            return List_rels;
        }
        /// <summary>
        /// Unlike bt_start_Click, this prunes layers first, never calls close_hole, and posts the
        /// message even when the count is 0.
        /// </summary>
        public static double bt_start(string job, string workStep)
        {
            WorkStep = workStep;
            double CIsCount = 0;//跳孔的数量
            // Runs before close_hole1, so layers it removes are already gone when the inner-layer
            // list is read.
            del_layer(job);//删除无用的branch
            CIsCount = close_hole1(job); //删除跳孔
            gen.AddMsg(job + "<主>删除跳孔：有" + CIsCount + "个跳孔被删除！");
            return CIsCount;
        }
        /// <summary>删除跳孔1</summary>
        static double close_hole1(string job)
        {
            // Returns the number of features sent down the delete branch; it grows by 1 per
            // deletion, so 0 means either nothing matched or an early exit was taken.
            double vOriginalCount = 0;//跳孔的数量
            double ga;
            double drill, plated, rout_track, checkoff;

            General gl = new General();
            List<Matrix> al = gl.get_inner_layer(job, "positive");
            List<Matrix> ol = gl.get_out_layer(job, "positive");
            // Leaves with 0 when the inner list is empty or has no row equal to DrlLayer ignoring
            // case; no layer has been created or removed yet.
            if (al.Count == 0 || (!al.Exists(ok => ok.row.ToLower().Equals(DrlLayer.ToLower()))))
            {
                return 0;
            }
            // Stale helper layers are looked for only in al and removed before the two createLayer
            // calls below.
            if (al.Exists(g => g.row.ToLower().Equals(NvLayer.ToLower())))
                gen.COM_delete_layer(job, NvLayer);
            if (al.Exists(g => g.row.ToLower().Equals(Nv_szLayer.ToLower())))
                gen.COM_delete_layer(job, Nv_szLayer);
            // Both helper layers get DrlLayer as their last argument: NvLayer the lowercased name,
            // Nv_szLayer the name as stored.
            gen.createLayer(job, NvLayer, "document", "positive", "rout", DrlLayer.ToLower());//创建钻带层
            gen.createLayer(job, Nv_szLayer, "document", "positive", "rout", DrlLayer);//创建生长跳层
            gen.openWork_Layer(job, WorkStep, DrlLayer.ToLower());
            //数据是否为空
            int m_int_error_message = gen.IsDisplay();

            // Returning here leaves NvLayer and Nv_szLayer already created.
            if (m_int_error_message == 2)//没有层
            {
                return 0;
            }
            int leg_count = 0;

            gen.open_entity(job, WorkStep, DrlLayer);
            // Visits indexes 0 to GROUP_TABLE - 2 with selSymbol(50): for GROUP_TABLE 3 that is 0
            // and 1, and for 0 or 1 the loop body never runs.
            while (leg_count < gen.GROUP_TABLE - 1)
            {
                gen.selFeatureIndex(leg_count);
                gen.selSymbol(50);
                leg_count++;
            }
            // Tested after the loop, so an empty drill layer reaches this message and returns 0.
            if (gen.GROUP_TABLE < 1)
            {
                gen.OutputMessageBoxLine("<主>Step[" + WorkStep + "] Drill Layer[" + DrlLayer + "] no pad found!");
                return 0;
            }


            gen.COM_display_layer(DrlLayer, "yes");
            gen.work_layer(DrlLayer.ToLower());

            leg_count = 0;

            // Each branch below adds exactly 1 to leg_count, so the pass visits every index from 0
            // to GROUP_TABLE - 1 as long as GROUP_TABLE does not change.
            while (leg_count < gen.GROUP_TABLE)
            {
                gen.COM_get_feat_index(job, WorkStep, DrlLayer, "e", leg_count);
                ga = gen.GROUP_ATTR_LIST;
                // Each lookup reports through FUNCTION_RETURN, so the value is copied into its own
                // local right after its call and before the next lookup.
                gen.COM_get_attr_val_by_name(job, WorkStep, DrlLayer, "e", ga, "drill");
                drill = gen.FUNCTION_RETURN;
                gen.COM_get_attr_val_by_name(job, WorkStep, DrlLayer, "e", ga, "plated");
                plated = gen.FUNCTION_RETURN;
                gen.COM_get_attr_val_by_name(job, WorkStep, DrlLayer, "e", ga, "rout_track");
                rout_track = gen.FUNCTION_RETURN;
                gen.COM_get_attr_val_by_name(job, WorkStep, DrlLayer, "e", ga, "checkoff");
                checkoff = gen.FUNCTION_RETURN;
                // drl_first, drl_last and str_pad are read after MatrixRead for this index and
                // feed the second-level test below.
                gen.MatrixRead(DrlLayer, leg_count);
                string att_none = "none"; string att_notnone = "not none";
                double drl_first = gen.COM_get_attribute_val(att_none, att_notnone, "drill", "drl_first");
                double drl_last = gen.COM_get_attribute_val(att_none, att_notnone, "drill", "drl_last");
                double str_pad = gen.COM_get_attribute_val(att_none, att_notnone, "drill", "str_pad");


                //过滤
                if (gen.GROUP_TABLE % 1500 == 0)
                {

                    drl_filter(DrlLayer.ToLower(), "out", "");
                    drl_filter(NvLayer.ToLower(), "out", "");
                    drl_filter(Nv_szLayer.ToLower(), "out", "");
                    check_list_outfile(DrlLayer.ToLower());
                    check_list_outfile2(NvLayer);
                    check_list_outfile2(Nv_szLayer);
                }
                //判断是否孔
                if ((drill > 0 && plated > 0) || rout_track > 0 || checkoff > 0)
                {
                    // Delete path needs either a plated, drilled feature with no rout_track or
                    // checkoff, or a rout_track/checkoff feature whose drl_first or drl_last is 0
                    // or whose str_pad is above 0. Example: rout_track 1, drl_first 1, drl_last 1,
                    // str_pad 0 fails and is only recorded in the NvLayer row.
                    if ((rout_track == 0 && checkoff == 0 && drill > 0 && plated > 0) || ((rout_track > 0 || checkoff > 0) && (drl_first == 0 || drl_last == 0 || str_pad > 0)))
                    {
                        
                        // The feature is addressed 1-based: leg_count + 1 is stored here and
                        // passed to SelectFeature.
                        gen.FEAT_TABLE[6, gen.HOLE_TABLE, -1] = leg_count + 1;
                        double count = 0;
                        INet inet = null;
                        IGeometry[] geo = null;
                        // Any exception from SelectFeature becomes count 0, sending the feature to
                        // the message branch instead of ending the pass.
                        try
                        {
                            count = gen.SelectFeature(ref inet, DrlLayer.ToLower(), gen.FEAT_TABLE[6, gen.HOLE_TABLE, -1]);
                        }
                        catch
                        {
                            count = 0;
                        }
                        
                        minhanlib.minhanlib mh = new minhanlib.minhanlib();
                        // Only a single match goes on to the slot-center test; 0 or several
                        // matches take the else branch.
                        if (count == 1)
                        {
                            geo = gen.GetModifying(inet);
                            // An accepted feature goes to the delete operation and its HOLE_TABLE
                            // value is written to both helper-layer rows; this is the only place
                            // vOriginalCount grows.
                            if (gen.IsHaveSlotCenter(geo))
                            {
                                gen.COM_sel_feat_operation("delete");
                                gen.COM_sel_reset();
                                
                                gen.FEAT_TABLE[6, NvLayer.ToLower(), leg_count] = gen.HOLE_TABLE;
                                gen.FEAT_TABLE[6, Nv_szLayer.ToLower(), leg_count] = gen.HOLE_TABLE;
                                leg_count = leg_count + 1;
                                vOriginalCount++;
                            }
                            else
                            {
                                // Kept feature: its 1-based index is set as the feat_index filter
                                // and only the NvLayer row is written.
                                gen.FEAT_TABLE[6, gen.HOLE_TABLE, 0] = leg_count + 1;
                                gen.COM_filter_set("feat_index", gen.FEAT_TABLE[6, gen.HOLE_TABLE, 0], 2);
                                gen.FEAT_TABLE[6, NvLayer.ToLower(), leg_count] = gen.HOLE_TABLE;
                                leg_count = leg_count + 1;
                                if (geo != null)
                                {
                                    mh.Changcast镜像(ref geo);
                                }
                            }
                        }
                        else
                        {
                            // geo is assigned only in the count == 1 branch, so here it is still
                            // null and the message ends with an empty string; the remaining steps
                            // match the kept-feature branch.
                            gen.OutputMessageBoxLine("<通用孔>右键，上下互换！@0008" + (geo != null && geo.Length > 0 ? mh.得到坐标(geo[0].XA, geo[0].YA) : ""));
                            gen.FEAT_TABLE[6, gen.HOLE_TABLE, 0] = leg_count + 1;
                            gen.COM_filter_set("feat_index", gen.FEAT_TABLE[6, gen.HOLE_TABLE, 0], 2);
                            gen.FEAT_TABLE[6, NvLayer.ToLower(), leg_count] = gen.HOLE_TABLE;
                            leg_count = leg_count + 1;

                            if (geo != null)
                            {
                                mh.Changcast镜像(ref geo);
                            }
                        }
                    }
                    else
                    {
                        // Features failing the second-level test are kept and recorded only in the
                        // NvLayer row.
                        gen.FEAT_TABLE[6, NvLayer.ToLower(), leg_count] = gen.HOLE_TABLE;
                        leg_count = leg_count + 1;
                    }
                }
                else
                {
                    // Features with no drill/plated pair, rout_track or checkoff are recorded the
                    // same way.
                    gen.FEAT_TABLE[6, NvLayer.ToLower(), leg_count] = gen.HOLE_TABLE;
                    leg_count = leg_count + 1;
                }
            }
            //判断是否有已经没有属性了额孔
            leg_count = 0;
            // Second pass over NvLayer, bounded by the same GROUP_TABLE because no entity is
            // opened in between. Features with drl_first or drl_last at 0 or str_pad above 0 get
            // r254, the others r1000, each only when SelectFeature finds one match.
            while (leg_count < gen.GROUP_TABLE)
            {
                string show_1 = "none";
                string show_2 = "not none";
                INet inet = null;
                gen.COM_get_feat_index(job, WorkStep, NvLayer, "e", leg_count);
                ga = gen.GROUP_ATTR_LIST;
                gen.COM_get_attr_val_by_name(job, WorkStep, NvLayer, "e", ga, "drill");
                double drl_first = gen.COM_get_attribute_val(show_1, show_2, "drill", "drl_first");
                double drl_last = gen.COM_get_attribute_val(show_1, show_2, "drill", "drl_last");
                double str_pad = gen.COM_get_attribute_val(show_1, show_2, "drill", "str_pad");
                if (drl_first == 0 || drl_last == 0 || str_pad > 0)
                {
                    gen.FEAT_TABLE[6, gen.HOLE_TABLE, leg_count] = leg_count + 1;
                    double get_count = gen.SelectFeature(ref inet, NvLayer, gen.FEAT_TABLE[6, gen.HOLE_TABLE, leg_count]);
                    if (get_count == 1)
                    {
                        gen.COM_change_symbol("r254");
                    }
                }
                else
                {
                    gen.FEAT_TABLE[6, gen.HOLE_TABLE, 0] = leg_count + 1;
                    double count = gen.SelectFeature(ref inet, NvLayer, gen.FEAT_TABLE[6, gen.HOLE_TABLE, 0]);
                    if (count == 1)
                    {
                        gen.COM_change_symbol("r1000");
                    }
                }
                leg_count++;
            }
            
            // Clears the -1 slot used per feature, undoes, resets filters and runs the filter and
            // list calls for all three layers before returning the count.
            gen.FEAT_TABLE[6, gen.HOLE_TABLE, -1] = 0;
            gen.COM_undo();
            gen.COM_filter_reset();
            drl_filter(DrlLayer.ToLower(), "out", "");
            drl_filter(NvLayer.ToLower(), "out", "");
            drl_filter(Nv_szLayer.ToLower(), "out", "");
            check_list_outfile(DrlLayer.ToLower());
            check_list_outfile2(NvLayer);
            check_list_outfile2(Nv_szLayer);
            return vOriginalCount;
        }

        
            #region ///删除无用的层
            /// <summary>
            /// Keeps board layers of type document and the current work layer. When a later board
            /// row repeats an earlier name ignoring case and is not power_ground, the earlier row
            /// is deleted. Any other board layer is deleted when its select count, filtered by
            /// reference to DrlLayer with net included, is below 1. Example: board rows A, misc B,
            /// board a: at index 2 bran holds A, null, a, FindIndex returns 0 and row 0 is deleted.
            /// </summary>
            static void del_layer(string job)
        {
            List<Matrix> all_layers = gen.get_matrix(job);
            // bran is filled only at board rows and FindIndex skips the null slots, so it yields
            // the first board row with that name, which is leg_count itself for a name not seen
            // before.
            string[] bran = new string[all_layers.Count];
            for (int leg_count = 0; leg_count < all_layers.Count; leg_count++)
            {
                int panduan = 0;
                if (all_layers[leg_count].context == "board")
                {
                    bran[leg_count] = all_layers[leg_count].name;

                    int myIndexArray = Array.FindIndex(bran, x => x != null && x.ToLower() == bran[leg_count].ToLower());
                    // The work layer is fetched again for every board row and compared to the
                    // stored name with exact case.
                    gen.COM_get_work_layer(job);
                    string branName1 = gen.TEXT;
                    string type = "document";
                    if (all_layers[leg_count].type == type || (bran[leg_count] == branName1))
                    {
                        panduan = 1;
                    }
                    else
                    {
                        if (myIndexArray != leg_count)
                        {
                            if (all_layers[leg_count].type != "power_ground")
                            {
                                gen.COM_delete_layer(job, all_layers[myIndexArray].row.ToLower());
                                panduan = 1;
                            }
                        }
                    }
                    if (panduan != 1)
                    {

                        gen.COM_affected_layer("no");
                        gen.work_layer(all_layers[leg_count].row.ToLower());
                        gen.COM_sel_layer_all();
                        gen.COM_filter_set("refselect", "yes");
                        gen.COM_filter_set("reference", "layers");
                        gen.COM_filter_set("refname", DrlLayer);
                        gen.COM_filter_set("include", "net");
                        gen.COM_filter_set("exclude", "none");
                        gen.COM_filter_set("bylayer", "no");
                        gen.COM_get_select_count();
                        // Convert.ToInt32 throws FormatException when TEXT is not an integer
                        // string.
                        int results = Convert.ToInt32(gen.TEXT);
                        gen.COM_filter_reset();
                        if (results < 1)
                        {
                            gen.COM_delete_layer(job, all_layers[leg_count].row.ToLower());
                        }
                    }
                }
            }
        }
        #endregion
        #region ///drl_filter
        /// <summary>
        /// Sets inch units and filter defaults, then includes the selection for type "in" or
        /// excludes it for any other type, and resets the filter when the select count is zero.
        /// layer_index[1] and [2] are never assigned and stay 0, so the block runs whenever
        /// worklayer is not empty. Every call in this class passes "out" with an empty filter.
        /// </summary>
        static void drl_filter(string worklayer, string type, string filter)
        {
            int layer_number = 0;
            int[] layer_index = new int[3];
            gen.COM_units("inch");

            // A non-empty filter type is passed first; POSITIVE is passed in every case after it.
            if (filter != "" && filter != null)
            {
                gen.COM_FILTER_SET_TYPE(filter);
            }
            gen.COM_FILTER_SET_TYPE("POSITIVE");
            gen.COM_set_filter_defaults();
            gen.COM_set_filter_units("inch");
            if (worklayer != "")
            {
                layer_index[0] = 1;
            }
            else
            {
                layer_index[0] = 0;
            }
            if ((layer_index[0] == 1) && (layer_index[1] != 1) && (layer_index[2] != 1))
            {
                layer_number = layer_number + 1;
                gen.COM_SEL_CHANGE_UNITS("inch");
                if (type == "in")
                {
                    gen.COM_SEL_INCLUDE_FEAT();
                }
                else
                {
                    gen.COM_SEL_EXCLUDE_FEAT();
                }
                // The "out" path compares TEXT to the string "0", while other types parse it with
                // Convert.ToInt32, which throws on non-numeric text.
                if (type == "out")
                {
                    gen.COM_get_select_count();
                    if (gen.TEXT == "0")
                    {
                        gen.COM_FILTER_RESET();
                    }
                }
                else
                {
                    gen.COM_get_select_count();
                    if (Convert.ToInt32(gen.TEXT) < 1)
                    {
                        gen.COM_FILTER_RESET();
                    }
                }
            }
        }
        #endregion
        #region//check_list_outfile
        static void check_list_outfile(string work_layer)
        {
            int status_from=0;
            string from_layer=work_layer;
            int status_out=0;
            int leg_count;
            int layer_number=0;

            if(status_from==1  &&  status_out==0)
            {
                leg_count=0;
                while (from_layer.Length > 0)
                {
                    layer_number=layer_number+1;
                    gen.COM_from_work_layer_edit("delete",1);
                    leg_count=leg_count+1;
                }
                status_from=0;
                from_layer="";
            }
        }
        #endregion
        #region//check_list_outfile2
        /// <summary>
        /// status_from starts at 1 and status_out at 0, so the block always runs. For a non-empty
        /// name the edit call with "delete" and 1 is made once before break exits; for an empty
        /// name it is not made.
        /// </summary>
        static void check_list_outfile2(string work_layer)
        {
            int status_from=1;
            string from_layer=work_layer;
            int status_out=0;
            int leg_count;
            int layer_number=0;
            if(status_from==1  &&  status_out==0)
            {
                leg_count=0;
                while (from_layer.Length > 0)
                    {
                            layer_number=layer_number+1;
                            gen.COM_from_work_layer_edit("delete",1);
                            leg_count=leg_count+1;
                            break;
                    }
                status_from=0;
                from_layer="";
            }

        }
        #endregion
        #region///check_list_drill
        static void check_list_drill(string work_layer)
        {
            int status_from=0;
            string from_layer=work_layer;
            int status_out=0;
            int leg_count;
            int layer_number=0;

            if(status_from==1  &&  status_out==0)
            {
                leg_count=0;
                while (from_layer.Length > 0)
                    {
                
                        layer_number=layer_number+1;
                        gen.COM_from_work_layer_edit("drill_hole",1);
                        leg_count=leg_count+1;
                    }
                status_from=0;
                from_layer="";
            }

        }
        #endregion
        #region///close_hole
        /// <summary>
        /// Needs the NvLayer and Nv_szLayer built by close_hole1 in the same job and step, and does
        /// nothing when NvLayer has no features. It calls COM_sel_delete_atr and symbol changes
        /// across the three layers, then passes Nv_szLayer as the copy source for the DrlLayer
        /// name. The list it returns is the one created at the top.
        /// </summary>
        private static List<Hole2Slot> close_hole(string job)
        {

            List<Hole2Slot> List_rels = new List<Hole2Slot>();
            int countHole = 0;
            int leg_count = 0;
            // leg_count is still 0 here, so job and step go into column 0 of PCS_table rows 12 and
            // 13.
            gen.PCS_table[12, leg_count] = job;
            gen.PCS_table[13, leg_count] = WorkStep;
            string work_layer = DrlLayer;
            gen.COM_open_entity(job, WorkStep, NvLayer);
            // Same selSymbol(50) walk as in close_hole1, now over NvLayer.
            while (leg_count < gen.GROUP_TABLE - 1)
            {
                gen.selFeatureIndex(leg_count);
                gen.selSymbol(50);
                leg_count++;
            }
            if (gen.GROUP_TABLE > 0)
            {
                gen.COM_display_layer(work_layer, "yes");
                gen.work_layer(work_layer);
                gen.COM_clear_layers();
                gen.COM_affected_layer3(work_layer, "yes");
                gen.COM_sel_layer_all();
                // Both counts cover DrlLayer features selected by reference to NvLayer: lines and
                // arcs with a positive polarity filter first, then pads.
                gen.COM_filter_set("include", "line;arc");
                gen.COM_filter_set("polarity", "positive");
                gen.COM_filter_set("refselect", "yes");
                gen.COM_filter_set("reference", "layers");
                gen.COM_filter_set("refname", NvLayer);
                gen.COM_filter_set("bylayer", "yes");
                gen.COM_get_select_count();
                int countLine = Convert.ToInt32(gen.TEXT);
                gen.COM_filter_reset();
                gen.COM_filter_set("include", "pad");
                gen.COM_filter_set("refselect", "yes");
                gen.COM_filter_set("reference", "layers");
                gen.COM_filter_set("refname", NvLayer);
                gen.COM_filter_set("bylayer", "yes");
                gen.COM_get_select_count();
                int countPad = Convert.ToInt32(gen.TEXT);
                countHole = countLine + countPad;
                gen.COM_filter_reset();
                // With only pads or only lines/arcs referenced, that kind is reverse-selected and
                // passed to COM_sel_delete_atr. When both kinds are referenced DrlLayer is left as
                // is, and when neither is the message is shown.
                if (countLine < 1 && countPad > 0)
                {
                    gen.COM_sel_ref_feat(work_layer, "reverse", NvLayer, 0, 10000);
                    gen.COM_filter_set("include", "pad");
                    gen.COM_filter_set("refselect", "yes");
                    gen.COM_filter_set("reference", "layers");
                    gen.COM_filter_set("refname", NvLayer);
                    gen.COM_filter_set("bylayer", "yes");
                    gen.COM_sel_delete_atr();
                    gen.COM_filter_reset();
                }
                else if (countPad < 1 && countLine > 0)
                {
                    gen.COM_sel_ref_feat(work_layer, "reverse", NvLayer, 0, 10000);
                    gen.COM_filter_set("include", "line;arc");
                    gen.COM_filter_set("polarity", "positive");
                    gen.COM_filter_set("refselect", "yes");
                    gen.COM_filter_set("reference", "layers");
                    gen.COM_filter_set("refname", NvLayer);
                    gen.COM_filter_set("bylayer", "yes");
                    gen.COM_sel_delete_atr();
                    gen.COM_filter_reset();
                }
                else if (countPad > 0 && countLine > 0)
                {

                }
                else
                {
                    gen.OutputMessageBoxLine("<主>Work Layer [" + work_layer + "] no pad found!", false);
                }

                gen.work_layer(Nv_szLayer);
                gen.COM_display_layer(work_layer, "yes");
                gen.COM_sel_layer_all();//选中所有层上的特征
                gen.COM_filter_set("include", "pad;line;arc");
                gen.COM_filter_set("refselect", "no");
                gen.COM_get_select_count();
                double getCount = 0;
                if (gen.TEXT != "")
                {
                    getCount = Convert.ToDouble(gen.TEXT);
                }
                else
                {
                    getCount = 0;
                }
                // Above 5000 the symbol change runs Convert.ToInt32(getCount / 4000) times,
                // rounding half to even: 9000 gives 2.25 and 2 calls, 10000 gives 2.5 and 2 calls,
                // 14000 gives 3.5 and 4 calls.
                if (getCount > 5000)//判断选中出来的特征是否超过5000个
                {
                    int nums = Convert.ToInt32(getCount / 4000);
                    for (int cnt = 0; cnt < nums; cnt++)
                    {
                        gen.COM_sel_change_symbol("r0");//修改选中的特征的符号
                    }
                }
                else
                {
                    gen.COM_sel_change_symbol("r0");
                }

                gen.COM_filter_reset();
                gen.COM_affected_layer("no");
                gen.COM_clear_layers();

                // Pads, lines and arcs on DrlLayer selected by reference to NvLayer, taken
                // together this time rather than split by kind.
                gen.work_layer(work_layer);
                gen.COM_display_layer(work_layer, "yes");
                gen.COM_sel_layer_all();
                gen.COM_filter_set("include", "pad;line;arc");
                gen.COM_filter_set("refselect", "yes");
                gen.COM_filter_set("reference", "layers");
                gen.COM_filter_set("refname", NvLayer);
                gen.COM_filter_set("bylayer", "yes");
                gen.COM_sel_change_symbol("r150");//修改选中特征的符号
                gen.COM_filter_reset();
                gen.COM_clear_layers();

                // COM_sel_delete_atr runs on DrlLayer for lines and arcs, then for pads, each
                // selected by reference to Nv_szLayer.
                gen.COM_work_layer(work_layer);
                gen.COM_sel_layer_all();
                gen.COM_filter_set("include", "line;arc");
                gen.COM_filter_set("refselect", "yes");
                gen.COM_filter_set("reference", "layers");
                gen.COM_filter_set("refname", Nv_szLayer);
                gen.COM_filter_set("bylayer", "yes");
                gen.COM_sel_delete_atr();
                gen.COM_filter_reset();
                gen.COM_filter_set("include", "pad");
                gen.COM_filter_set("refselect", "yes");
                gen.COM_filter_set("reference", "layers");
                gen.COM_filter_set("refname", Nv_szLayer);
                gen.COM_filter_set("bylayer", "yes");
                gen.COM_sel_delete_atr();
                gen.COM_filter_reset();
                gen.COM_affected_layer("no");
                gen.COM_clear_layers();

                // On Nv_szLayer the same call runs for features referenced by NvLayer, then for
                // those referenced by DrlLayer.
                gen.work_layer(Nv_szLayer);
                gen.COM_sel_layer_all();
                gen.COM_filter_set("include", "pad;line;arc");
                gen.COM_filter_set("refselect", "yes");
                gen.COM_filter_set("reference", "layers");
                gen.COM_filter_set("refname", NvLayer);
                gen.COM_filter_set("bylayer", "yes");
                gen.COM_sel_delete_atr();
                gen.COM_filter_reset();
                gen.COM_sel_layer_all();
                gen.COM_filter_set("include", "pad;line;arc");
                gen.COM_filter_set("refselect", "yes");
                gen.COM_filter_set("reference", "layers");
                gen.COM_filter_set("refname", DrlLayer);
                gen.COM_filter_set("bylayer", "yes");
                gen.COM_sel_delete_atr();
                gen.COM_filter_reset();
                // The copy from Nv_szLayer to the DrlLayer name comes after DrlLayer is deleted
                // and before Nv_szLayer is, since it needs Nv_szLayer to still exist.
                gen.PCS_table[12, 0] = job;
                gen.PCS_table[13, 0] = WorkStep;
                gen.COM_sel_reset();
                gen.COM_get_work_layer(job);
                gen.work_layer(gen.TEXT);
                gen.COM_delete_layer(job, DrlLayer);
                gen.COM_delete_layer(job, NvLayer);
                gen.COM_delete_layer(job, "drl_szHole1");
                gen.COM_copy_layer(job, WorkStep, Nv_szLayer, WorkStep, DrlLayer, "", "", "", "", "");
                gen.COM_delete_layer(job, Nv_szLayer);

                // Job and step are stored again, then DrlLayer is displayed and set as the work
                // layer.
                gen.PCS_table[12, 0] = job;
                gen.PCS_table[13, 0] = WorkStep;
                work_layer = DrlLayer;
                gen.COM_display_layer(work_layer, "yes");
                gen.work_layer(work_layer);
                gen.COM_clear_layers();
                gen.COM_affected_layer3(work_layer, "no");
            }

            return List_rels;
        }
        #endregion
    }

}
