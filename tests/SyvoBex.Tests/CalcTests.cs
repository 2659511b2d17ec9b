/*
 * xUnit tests for the Calc helpers: tolerances, an array sum with error results, week and
 * month-end dates, DES round trips, numeric checks, a textbox key filter, running a process, and
 * HTTP GET and POST. They also cover gTool ordering, INI files and Gateway. Several tests launch
 * /bin/echo, /bin/sh or head, so they need a Unix-style shell.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;

namespace SyvoBex.Tests
{
    public class CalcTests
    {
        [Fact]
        public void Tolerance_of_a_slot_and_of_a_hole()
        {
            // With the flag set, the third entry is expected; with it cleared, the number after
            // +/- in the second entry is expected.
            bool iscao = true;
            Assert.Equal(0.1, Calc.get_tol_value(0.5, new List<string> { "1.0", "+/-0.05", "0.1", "0" }, ref iscao));
            iscao = false;
            Assert.Equal(0.05, Calc.get_tol_value(0.5, new List<string> { "1.0", "+/-0.05", "0.1", "0" }, ref iscao));
            // A zero first argument with a nonzero fourth entry is expected to return that entry
            // and set the flag to true, which the next call then runs with.
            Assert.Equal(0.2, Calc.get_tol_value(0, new List<string> { "1.0", "+/-0.05", "0", "0.2" }, ref iscao));
            Assert.True(iscao);
            Assert.Equal(0.07, Calc.get_tol_value(0, new List<string> { "1.0", "+/-0.07" }, ref iscao));
        }

        [Fact]
        public void Sum_of_array_and_its_error_codes()
        {
            // The first input expects 6, the sum of the absolute values. The input with three
            // trailing zeros expects -2, and the two-element input expects -3.
            Assert.Equal(6, Calc.get_all_arr(new double[] { 1, -2, 3, 0 }));
            Assert.Equal(-2, Calc.get_all_arr(new double[] { 1, 2, 3, 0, 0, 0 }));
            Assert.Equal(-3, Calc.get_all_arr(new double[] { 1, 0 }));
        }

        [Fact]
        public void Week_of_year_and_month_end()
        {
            string week = "";
            int yang = 0, dan = 0;
            DateTime end = default(DateTime);
            // Pins the week label, both counts and the end date for one input. The December input
            // below is expected to move the end date into the following year for both variants.
            Calc.changed_time(new DateTime(2024, 3, 15), ref week, ref yang, ref dan, ref end);
            Assert.Equal("2024年01月15日 - 03月10日", week);
            Assert.Equal(11, yang);
            Assert.Equal(5, dan);
            Assert.Equal(new DateTime(2024, 4, 30), end);
            Calc.changed_time(new DateTime(2024, 12, 10), ref week, ref yang, ref dan, ref end);
            Assert.Equal(new DateTime(2025, 1, 31), end);
            Calc.changed_time1(new DateTime(2024, 12, 10), ref week, ref yang, ref dan, ref end);
            Assert.Equal(new DateTime(2025, 1, 31), end);
        }

        [Fact]
        public void DES_round_trip_and_numeric_check()
        {
            // Both encryption pairs must give back the original text with the same key and IV,
            // including Chinese characters.
            string secret = Calc.DESEncrypt("钻孔 drl", "12345678", "87654321");
            Assert.NotEqual("钻孔 drl", secret);
            Assert.Equal("钻孔 drl", Calc.DESDecrypt(secret, "12345678", "87654321"));
            Assert.Equal("钻孔 drl", Constant.DESDecrypt(Constant.DESEncrypt("钻孔 drl", "12345678", "87654321"), "12345678", "87654321"));
            // A signed decimal counts as a float, while one followed by a unit does not.
            Assert.True(Calc.IsFloat("-1.5"));
            Assert.False(Calc.IsFloat("1.5mm"));
        }

        [Fact]
        public void Textbox_takes_only_a_number()
        {
            // The handler refuses a key by setting Handled, so refused returns true for a blocked
            // character.
            TextBox box = new TextBox { Text = "12" };
            Func<char, bool> refused = c =>
            {
                KeyPressEventArgs e = new KeyPressEventArgs(c);
                Calc.xianzhi(box, e);
                return e.Handled;
            };
            Assert.False(refused('5'));
            Assert.False(refused('.'));
            Assert.True(refused('a'));
            // A minus sign is refused with the caret after the digits and accepted only at
            // position 0.
            box.SelectionStart = 2;
            Assert.True(refused('-'));
            box.SelectionStart = 0;
            Assert.False(refused('-'));
        }

        [Fact]
        public void ExecCMD_returns_the_program_output()
        {
            // The expected output ends in a newline followed by a carriage return.
            Assert.Equal("hi there\n\r", Calc.execCMD("/bin/echo", "hi there"));
            // Stderr output of 100000 bytes alongside stdout must not stop the call from
            // returning; the timed Wait turns a hang into a failure.
            Task<string> run = Task.Run(() => Calc.execCMD("/bin/sh", "-c \"head -c 100000 /dev/zero >&2; cat; echo done\""));
            Assert.True(run.Wait(10000));
            Assert.Equal("done\n\r", run.Result);
        }

        [Fact]
        public void Http_get_and_posts_against_a_local_server()
        {
            // Binding to port 0 and stopping again yields a free port for the HttpListener prefix.
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            string url = "http://127.0.0.1:" + ((IPEndPoint)free.LocalEndpoint).Port + "/";
            free.Stop();
            HttpListener server = new HttpListener();
            server.Prefixes.Add(url);
            server.Start();
            Task.Run(() =>
            {
                while (server.IsListening)
                {
                    HttpListenerContext c = server.GetContext();
                    MemoryStream body = new MemoryStream();
                    c.Request.InputStream.CopyTo(body);
                    // The server echoes a GET's query string and a POST's body, so each call
                    // should return what it sent.
                    byte[] answer = c.Request.HttpMethod == "GET" ? Encoding.UTF8.GetBytes("got " + c.Request.Url.Query) : body.ToArray();
                    c.Response.OutputStream.Write(answer, 0, answer.Length);
                    c.Response.Close();
                }
            });
            try
            {
                Assert.Equal("got ?job=a1", Calc.GetData(url + "?job=a1", Encoding.UTF8));
                // The same body must round-trip with both UTF-16 and UTF-8 encodings.
                Assert.Equal("名=钻孔", Calc.PostData(url, "名=钻孔", Encoding.Unicode));
                Assert.Equal("名=钻孔", Calc.PostData(url, "名=钻孔", Encoding.UTF8));
                Assert.Equal("{\"名\":\"钻孔\"}", Calc.HttpPost2(url, "{\"名\":\"钻孔\"}"));
            }
            finally
            {
                server.Close();
            }
        }

        [Fact]
        public void Tools_order_by_key()
        {
            // Tools are expected to order by comparing tKey.
            Assert.True(new gTool { tKey = "T01" }.CompareTo(new gTool { tKey = "T02" }) < 0);
        }

        [Fact]
        public void Ini_values_written_and_read_back()
        {
            // A fresh file name per run keeps earlier runs from affecting the expected file text.
            string ini = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".ini");
            DoingIni.IniWrite("job", "name", "a1", ini);
            DoingIni.IniWrite("job", "step", "pcs", ini);
            // Rewriting a key replaces its value rather than adding a second line.
            DoingIni.IniWrite("job", "name", "b2", ini);
            Assert.Equal("b2", DoingIni.IniReadValue("job", "name", ini));
            Assert.Equal("pcs", Calc.ReadString("job", "step", "", ini));
            // A missing key reads as empty through IniReadValue, but as the given default through
            // ReadString.
            Assert.Equal("", DoingIni.IniReadValue("job", "side", ini));
            Assert.Equal("none", Calc.ReadString("job", "side", "none", ini));
            Assert.True(Calc.WriteString("layers+", "list", "drl;", ini));
            // The second write is expected to extend the value to drl;top; rather than replace it,
            // unlike the IniWrite above.
            Calc.WriteString("layers+", "list", "top;", ini);
            Assert.Equal("drl;top;", Calc.ReadString("layers+", "list", "", ini));
            // The whole file must match exactly: newline line ends, no spaces around =, and
            // sections in order of first write.
            Assert.Equal("[job]\nname=b2\nstep=pcs\n[layers+]\nlist=drl;top;\n", File.ReadAllText(ini));
        }

        [Fact]
        public void Gateway_runs_a_command_in_the_shell()
        {
            TextWriter console = Console.Out;
            StringWriter output = new StringWriter();
            // Console output is captured to check what the gateway prints, and the finally block
            // restores the original writer.
            Console.SetOut(output);
            try
            {
                Gateway g = new Gateway();
                g.initCommand();
                Task<int> send = Task.Run(() => g.SendCmd("echo", "gateway ok"));
                Assert.True(send.Wait(10000));
                Assert.Equal(0, send.Result);
                Gateway flood = new Gateway();
                flood.initCommand();
                // A large stderr output must not keep SendCmd from returning within the timeout.
                Assert.True(Task.Run(() => flood.SendCmd("head", "-c 100000 /dev/zero >&2")).Wait(10000));
                // Keeping the capture in place a little longer lets output written after SendCmd
                // returns still land in it.
                Thread.Sleep(200);
            }
            finally
            {
                Console.SetOut(console);
            }
            Assert.Contains("gateway ok", output.ToString());

            // On Unix the backslashes are ordinary name characters, so this resolves to a single
            // file in the current directory.
            string script = Path.GetFullPath("c:\\syvobex\\tmp\\dor\\a1.f");
            File.Delete(script);
            new Gateway().runScript("COM sel_all_feat");
            // Polls up to 50 times at 100 ms, about 5 seconds, for the script file to appear, then
            // waits once more before reading it.
            for (int i = 0; i < 50 && !File.Exists(script); i++)
                Thread.Sleep(100);
            Thread.Sleep(100);
            Assert.Equal("COM sel_all_feat", File.ReadAllText(script).Trim());
            File.Delete(script);
        }
    }
}
