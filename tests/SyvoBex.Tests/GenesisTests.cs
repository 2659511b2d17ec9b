/*
 * Tests that write small job text files into a temporary folder and check how General and
 * CloseHole read and rewrite them. The static constructor creates the folder and points
 * Constant.GENESIS_DIR at it before any test runs. Job writes a named job file and Read returns
 * its lines after the call under test. Most assertions compare the rewritten file line by line.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;

namespace SyvoBex.Tests
{
    public class GenesisTests
    {
        /// <summary>
        /// A fresh Guid suffix gives each run its own folder, so files from earlier runs are never
        /// read back.
        /// </summary>
        static readonly string dir = Path.Combine(Path.GetTempPath(), "syvobex-genesis-" + Guid.NewGuid());

        /// <summary>
        /// The layers appear in the order top, l2, drl, bot, l3, and l3 has no features. In drl the
        /// pad at 10 10 lies at the midpoint of the slot line from 5 10 to 15 10, while the pads at
        /// 30 30 and 40 40 touch no slot.
        /// </summary>
        const string board =
@"layer top board signal positive top
pad 10 10 r800
layer l2 board signal positive inner
line 0 0 5 5 r100
layer drl board drill positive none
pad 30 30 r500 drill=1 plated=1
pad 10 10 r500 drill=1 plated=1
pad 40 40 r500 drill=1
line 5 10 15 10 r500
layer bot board signal positive bottom
pad 10 10 r800
layer l3 board signal negative inner
";

        /// <summary>
        /// A static constructor runs once before the class is first used, so every test shares this
        /// folder and these static Constant values.
        /// </summary>
        static GenesisTests()
        {
            Directory.CreateDirectory(dir);
            Constant.GENESIS_DIR = dir;
            // Constant.GETEWAY is pointed at a genesis.exe beside the test assembly.
            Constant.GETEWAY = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "genesis.exe");
        }

        /// <summary>
        /// Each test passes its own name, so no two tests write the same job file. The file is
        /// overwritten if it already exists.
        /// </summary>
        static string Job(string name, string text = board)
        {
            File.WriteAllText(Path.Combine(dir, name + ".job"), text);
            return name;
        }

        static string[] Read(string job)
        {
            return File.ReadAllLines(Path.Combine(dir, job + ".job"));
        }

        [Fact]
        public void Inner_and_outer_layers_of_a_polarity()
        {
            General g = new General();
            string job = Job("layers");
            // The drl layer, whose side column is none, is expected among the inner layers.
            Assert.Equal(new[] { "l2", "drl" }, g.get_inner_layer(job, "positive").Select(m => m.name));
            Assert.Equal(new[] { "l3" }, g.get_inner_layer(job, "negative").Select(m => m.row));
            Assert.Equal(new[] { "top", "bot" }, g.get_out_layer(job, "positive").Select(m => m.name));
            // bot is the fourth layer line in the job file, so index is expected to count from 1
            // in file order.
            Assert.Equal(4, g.get_out_layer(job, "positive")[1].index);
        }

        [Fact]
        public void Bt_start_deletes_the_hole_at_a_slot_centre_and_empty_board_layers()
        {
            string job = Job("bt_start");
            Assert.Equal(1, CloseHole.bt_start(job, "pcs"));
            string[] after = Read(job);
            // Compared with the input, the pad at the slot centre is gone, the empty negative
            // layer l3 is dropped, and two document rout layers are inserted right after drl.
            Assert.Equal(new[] { "layer top board signal positive top", "pad 10 10 r800", "layer l2 board signal positive inner", "line 0 0 5 5 r100",
                "layer drl board drill positive none", "pad 30 30 r500 drill=1 plated=1", "pad 40 40 r500 drill=1", "line 5 10 15 10 r500",
                "layer drl_szHole document rout positive none", "layer drl_nv document rout positive none",
                "layer bot board signal positive bottom", "pad 10 10 r800" }, after);
        }

        [Fact]
        public void Bt_start_Click_deletes_the_hole_and_keeps_the_other_layers()
        {
            string job = Job("bt_start_click");
            // No relations are returned here, yet the hole at the slot centre is still deleted.
            List<Hole2Slot> rels = CloseHole.bt_start_Click(job, "pcs");
            Assert.Empty(rels);
            string[] after = Read(job);
            Assert.DoesNotContain("pad 10 10 r500 drill=1 plated=1", after);
            Assert.Contains("pad 30 30 r500 drill=1 plated=1", after);
            Assert.Contains("layer drl_nv document rout positive none", after);
            Assert.Contains("layer l3 board signal negative inner", after);
        }

        [Fact]
        public void A_rout_track_hole_with_both_drill_ends_is_kept()
        {
            // This pad sits at the centre of a slot, like the one that is deleted above. It
            // carries the rout_track, drl_first and drl_last attributes and is expected to stay.
            string job = Job("rout_track", "layer drl board drill positive none\npad 10 10 r500 rout_track=1 drl_first=1 drl_last=1\nline 5 10 15 10 r500\n");
            Assert.Empty(CloseHole.bt_start_Click(job, "pcs"));
            Assert.Contains("pad 10 10 r500 rout_track=1 drl_first=1 drl_last=1", Read(job));
        }

        [Fact]
        public void Bt_start_takes_a_board_layer_named_in_capitals()
        {
            // The extra layer L4 holds one pad and is expected to survive the rewrite.
            string job = Job("capitals", board + "layer L4 board signal positive inner\npad 1 1 r100\n");
            Assert.Equal(1, CloseHole.bt_start(job, "pcs"));
            Assert.Contains("layer L4 board signal positive inner", Read(job));
        }

        [Fact]
        public void A_job_without_drill_layer_is_left_alone()
        {
            string job = Job("no_drl", "layer top board signal positive top\npad 10 10 r800\n");
            Assert.Equal(0, CloseHole.bt_start(job, "pcs"));
            // With no drill layer the call returns 0 and the file is left unchanged.
            Assert.Equal(new[] { "layer top board signal positive top", "pad 10 10 r800" }, Read(job));
        }
    }
}
