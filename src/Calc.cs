/*
 * Static helpers for a WinForms program. They check and sum numeric input, build week labels from
 * a date, make HTTP GET and POST calls, and read machine identifiers through WMI, the network
 * stack and DNS. They also read and write INI values through kernel32, run an external program and
 * capture its output, pick a tolerance from a parsed list, and DES-encrypt strings. A per-user
 * mapping is kept in a MySQL table. The only shared state is the INCH field and the connection
 * string, which is rebuilt from Constant on every read. Each machine-information getter catches
 * every exception and returns the text Error, so callers must test for that string.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using System.Management;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using MySql.Data.MySqlClient;
using System.Threading;

namespace SyvoBex
{
    public static class Calc
    {
        /// <summary>
        /// String overloads of the INI calls; ReadString and WriteString use the byte-array
        /// overloads further down instead.
        /// </summary>
        [DllImport("kernel32", EntryPoint = "WritePrivateProfileString")]
        public static extern long WritePrivateProfileString(string section, string key, string val, string filePath);

        [DllImport("kernel32", EntryPoint = "GetPrivateProfileString")]
        public static extern long GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);

        /// <summary>
        /// Byte-array overloads. With no CharSet these bind to the ANSI entry points, so the bytes
        /// that getBytes has already encoded and NUL-terminated reach the file unchanged. This lets
        /// the caller choose an encoding such as UTF-8.
        /// </summary>
        [DllImport("kernel32", EntryPoint = "WritePrivateProfileString")]
        public static extern bool WritePrivateProfileString(byte[] section, byte[] key, byte[] val, string filePath);

        [DllImport("kernel32", EntryPoint = "GetPrivateProfileString")]
        public static extern int GetPrivateProfileString(byte[] section, byte[] key, byte[] def, byte[] retVal, int size, string filePath);

        /// <summary>
        /// Sums the absolute values of the non-zero entries and returns a negative code when the
        /// input is unusable. For example, {2, -3, 4} gives 9. For {1, -2, 0, 0, 0} the sum is 3,
        /// then three zeros give -2, then only two non-zero entries give -3, so -3 is returned. An
        /// empty array gives -3 as well.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static double get_all_arr(double[] arr)
        {
            double re_val = 0.0;
            int cz_all = 0;
            int i_num = 0;
            for (int i = 0; i < arr.Length; i++)
            {
                if (arr[i] != 0.0)
                {
                    re_val = re_val + Math.Abs(arr[i]);
                    i_num = i_num + 1;
                }
                else
                {
                    cz_all = cz_all + 1;
                }
            }
            // These checks run in this order and each later one overwrites the earlier ones, so -3
            // takes precedence over -2, and -2 over -1.
            if (re_val == 0.0)
            {
                re_val = -1.0;
            }
            if (cz_all == 3)
            {
                re_val = -2.0;
            }
            if (i_num < 3)
            {
                re_val = -3.0;
            }
            return re_val;
        }

        /// <summary>
        /// KeyPress handler that limits a TextBox to digits, '.', control keys and a single leading
        /// '-'. A '.' is not limited to one, so text such as 1.2.3 can still be typed.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void xianzhi(object sender, KeyPressEventArgs e)
        {
            // A '-' is rejected unless the caret is at position 0 and the text has no '-' yet. The
            // sender is cast to TextBox only when the key is '-', so any other sender type fails
            // only on that key.
            if (e.KeyChar == '-' && (((TextBox)sender).SelectionStart != 0 || ((TextBox)sender).Text.IndexOf('-') != -1))
            {
                e.Handled = true;
            }
            else if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar) && e.KeyChar != '-' && e.KeyChar != '.')
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Downloads the body of a GET request and decodes it with the given encoding. A failure,
        /// including the 15-second timeout, reaches the caller as an exception.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetData(string url, Encoding encode)
		{
			HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(url);
			httpWebRequest.Method = "GET";
			httpWebRequest.Timeout = 15000;
			string str = "";
			try
			{
				HttpWebResponse httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse();
				StreamReader streamReader = new StreamReader(httpWebResponse.GetResponseStream(), encode);
				str = streamReader.ReadToEnd();
				streamReader.Close();
				httpWebResponse.Close();
			}
			catch (Exception ex)
			{
				throw ex;
			}
			return str;
		}

        /// <summary>
        /// Sends postData as a form-encoded POST and returns the response body. The same encoding
        /// is used to encode the request and decode the reply.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string PostData(string url, string postData, Encoding encode)
		{
			byte[] bytes = encode.GetBytes(postData);
			HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(url);
			httpWebRequest.Method = "POST";
			httpWebRequest.ContentType = "application/x-www-form-urlencoded";
			// ContentLength comes from the encoded bytes, not the character count, so multi-byte
			// text is sized correctly.
			httpWebRequest.ContentLength = bytes.Length;
			httpWebRequest.GetRequestStream().Write(bytes, 0, bytes.Length);
			return new StreamReader(httpWebRequest.GetResponse().GetResponseStream(), encode).ReadToEnd();
		}

        /// <summary>
        /// Fills four outputs from a date: a text range, a week number counted from January 1 with
        /// weeks numbered from 1, the last day of the month after val's month, and how many
        /// seven-day blocks that last day spans.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void changed_time1(DateTime val, ref string week, ref int yangWeekOfYear, ref int danWeekOfYear, ref DateTime danDayMon)
		{
			// DayOfWeek counts Sunday as 0, so this is the Sunday on or before val.
			DateTime dateTime = val.Date.AddDays(-(int)val.Date.DayOfWeek);
			// Moves val back to January of the same year, keeping the day of month; January has 31
			// days, so no clamping occurs.
			DateTime dateTime2 = val.Date.AddMonths(1 - val.Date.Month);
			DateTime d = new DateTime(val.Date.Year, 1, 1);
			DateTime d2 = d.AddDays(7 - (int)d.DayOfWeek);
			// The month/day text is used as a format string for d. It holds only digits and
			// literal characters, so it comes back unchanged, and the label shows the year, then
			// the January date, then the Sunday's date.
			week = d.ToString("yyyy") + "年" + d.ToString(dateTime2.ToString("MM月dd日")) + " - " + d2.ToString(dateTime.ToString("MM月dd日"));
			// Whole days since January 1 are rounded up to weeks, plus one: day 0 gives 1, day 7
			// gives 2, day 8 gives 3.
			yangWeekOfYear = (int)Math.Ceiling((val.Date - d).Days / 7.0) + 1;
			// Takes the first day of the next month, adds a month and steps back one day, which
			// lands on the last day of the month after val. For a January value in a non-leap year
			// this is day 28 of February.
			danDayMon = new DateTime(val.Date.AddMonths(1).Year, val.Date.AddMonths(1).Month, 1).AddMonths(1).AddDays(-1.0);
			// Day 28 gives 4, while days 29, 30 and 31 give 5.
			danWeekOfYear = (int)Math.Ceiling(danDayMon.Day / 7.0);
		}

        /// <summary>
        /// Same outputs as changed_time1, except that the week number is not shifted by one.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void changed_time(DateTime val, ref string week, ref int yangWeekOfYear, ref int danWeekOfYear, ref DateTime danDayMon)
		{
			DateTime dateTime = val.Date.AddDays(-(int)val.Date.DayOfWeek);
			DateTime dateTime2 = val.Date.AddMonths(1 - val.Date.Month);
			DateTime d = new DateTime(val.Date.Year, 1, 1);
			DateTime d2 = d.AddDays(7 - (int)d.DayOfWeek + 1);
			week = d.ToString("yyyy") + "年" + d.ToString(dateTime2.ToString("MM月dd日")) + " - " + d2.ToString(dateTime.ToString("MM月dd日"));
			// Without the +1, January 1 gives week 0 and January 8 gives week 1.
			yangWeekOfYear = (int)Math.Ceiling((val.Date - d).Days / 7.0);
			danDayMon = new DateTime(val.Date.AddMonths(1).Year, val.Date.AddMonths(1).Month, 1).AddMonths(1).AddDays(-1.0);
			danWeekOfYear = (int)Math.Ceiling(danDayMon.Day / 7.0);
		}

        /// <summary>
        /// POSTs a JSON body as UTF-8 and returns the response decoded as UTF-8.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string HttpPost2(string url, string body)
		{
			HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(url);
			httpWebRequest.Method = "POST";
			httpWebRequest.ContentType = "application/json";
			httpWebRequest.ContentLength = Encoding.UTF8.GetByteCount(body);
			// The writer emits no byte-order mark, so the bytes written match the ContentLength
			// computed above.
			StreamWriter streamWriter = new StreamWriter(httpWebRequest.GetRequestStream(), new UTF8Encoding(false));
			streamWriter.Write(body);
			streamWriter.Flush();
			HttpWebResponse httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse();
			Stream responseStream = httpWebResponse.GetResponseStream();
			StreamReader streamReader = new StreamReader(responseStream, Encoding.UTF8);
			string result = streamReader.ReadToEnd();
			streamReader.Close();
			responseStream.Close();
			return result;
		}

        /// <summary>
        /// Returns the ProcessorId of the first processor instance reported by WMI. A missing
        /// instance or a null property throws inside the try and yields Error.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetCpuID()
		{
			ManagementClass managementClass = new ManagementClass("win32_processor");
			managementClass.Get();
			string text;
			try
			{
				text = (from mo in managementClass.GetInstances().Cast<ManagementObject>()
				select mo).First<ManagementObject>().Properties["ProcessorId"].Value.ToString();
			}
			catch
			{
				text = "Error";
			}
			finally
			{
				// Disposes the WMI class on both the success path and the Error path.
				managementClass.Dispose();
			}
			return text;
		}

        /// <summary>
        /// Returns the physical address of the first Ethernet adapter that has a non-empty one, as
        /// hex digits with no separators. If no adapter matches, First throws and the result is
        /// Error.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetMacAddress()
		{
			string result;
			try
			{
				result = NetworkInterface.GetAllNetworkInterfaces().Where(delegate(NetworkInterface nic)
				{
					return nic.NetworkInterfaceType == NetworkInterfaceType.Ethernet && nic.GetPhysicalAddress().ToString().Length != 0;
				}).First<NetworkInterface>().GetPhysicalAddress().ToString();
			}
			catch
			{
				result = "Error";
			}
			return result;
		}

        /// <summary>
        /// Returns the Model text of the first disk drive reported by WMI, or Error.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetDiskID()
		{
			string result;
			try
			{
				result = (from mo in new ManagementClass("Win32_DiskDrive").GetInstances().Cast<ManagementObject>()
				select mo).First<ManagementObject>().Properties["Model"].Value.ToString();
			}
			catch
			{
				result = "Error";
			}
			return result;
		}

        /// <summary>
        /// Returns the first address DNS lists for this host, which may be IPv4 or IPv6 depending
        /// on the list's order. An empty list throws and yields Error.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetIPAddress()
		{
			string result;
			try
			{
				result = Dns.GetHostEntry(Dns.GetHostName()).AddressList[0].ToString();
			}
			catch
			{
				result = "Error";
			}
			return result;
		}

        /// <summary>
        /// Returns the UserName of the computer system from WMI. A null value makes ToString throw,
        /// which also yields Error.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetUserName()
		{
			string result;
			try
			{
				result = new ManagementClass("Win32_ComputerSystem").GetInstances().Cast<ManagementObject>().First<ManagementObject>().Properties["UserName"].Value.ToString();
			}
			catch
			{
				result = "Error";
			}
			return result;
		}

        /// <summary>
        /// Reads the COMPUTERNAME environment variable.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetComputerName()
		{
			string result;
			try
			{
				// An unset variable returns null rather than throwing, so this path can return
				// null instead of Error.
				result = Environment.GetEnvironmentVariable("COMPUTERNAME");
			}
			catch
			{
				result = "Error";
			}
			return result;
		}

        /// <summary>
        /// Returns the SystemType text of the computer system from WMI, or Error.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetSystemType()
		{
			string result;
			try
			{
				result = (from mo in new ManagementClass("Win32_ComputerSystem").GetInstances().Cast<ManagementObject>()
				select mo).First<ManagementObject>().Properties["SystemType"].Value.ToString();
			}
			catch
			{
				result = "Error";
			}
			return result;
		}

        /// <summary>
        /// Returns the total physical memory in bytes as text, or Error.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetTotalPhysicalMemory()
		{
			string result;
			try
			{
				result = (from mo in new ManagementClass("Win32_ComputerSystem").GetInstances().Cast<ManagementObject>()
				select mo).First<ManagementObject>().Properties["TotalPhysicalMemory"].Value.ToString();
			}
			catch
			{
				result = "Error";
			}
			return result;
		}

        /// <summary>
        /// Encodes a string for the byte-array INI calls. A null string gives an empty array, and
        /// an empty encoding name falls back to UTF-8. The encoding name itself must not be null.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static byte[] getBytes(string s, string encodingName)
        {
            if (s == null)
            {
                return new byte[0];
            }
            if (encodingName.Length == 0)
            {
                encodingName = "utf-8";
            }
            // The appended NUL terminates the string for the native call.
            return Encoding.GetEncoding(encodingName).GetBytes(s + "\0");
        }

        /// <summary>
        /// Reads an INI value into a buffer of size bytes and decodes it with the chosen encoding.
        /// The section, key and default are passed as bytes in that same encoding, so they must
        /// match how the file was written.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string ReadString(string section, string key, string def, string fileName, string encodingName = "utf-8", int size = 1024)
        {
            byte[] array = new byte[size];
            // The return value is the number of bytes copied, so only that much of the buffer is
            // decoded.
            int num = GetPrivateProfileString(getBytes(section, encodingName), getBytes(key, encodingName), getBytes(def, encodingName), array, size, fileName);
            string text = Encoding.GetEncoding(encodingName).GetString(array, 0, num);
            // Keeps only the text before the first NUL.
            return text.Split('\0')[0];
        }

        /// <summary>
        /// Writes an INI value and returns the native call's success flag.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool WriteString(string section, string key, string value, string fileName, string encodingName = "utf-8")
        {
            // A section name ending in '+' turns the write into an append. If the existing value
            // is "ab" and value is "c", "abc" is written. The existing value is read with the
            // default UTF-8 encoding, not with encodingName.
            if (section.EndsWith("+"))
            {
                value = ReadString(section, key, "", fileName) + value;
            }
            byte[] section2 = getBytes(section, encodingName);
            byte[] key2 = getBytes(key, encodingName);
            byte[] val = getBytes(value, encodingName);
            return WritePrivateProfileString(section2, key2, val, fileName);
        }

        /// <summary>
        /// Runs a program with no window, in its own directory, and returns all of its standard
        /// output. It blocks until the program exits.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string execCMD(string command, string arg)
		{
			string fileName = Path.GetFileName(command);
			Process process = new Process();
			ProcessStartInfo processStartInfo = new ProcessStartInfo();
			process.StartInfo = processStartInfo;
			processStartInfo.FileName = Path.Combine(Path.GetDirectoryName(command), fileName);
			processStartInfo.Arguments = arg;
			processStartInfo.UseShellExecute = false;
			processStartInfo.RedirectStandardOutput = true;
			processStartInfo.RedirectStandardInput = true;
			processStartInfo.RedirectStandardError = true;
			processStartInfo.CreateNoWindow = true;
			processStartInfo.WorkingDirectory = Path.GetDirectoryName(command);
			process.Start();
			// Closing input at once gives the child end-of-file, so a program waiting for input
			// does not hang.
			process.StandardInput.Close();
			// Standard error is read asynchronously with no handler, so it is drained and
			// discarded rather than filling its pipe.
			process.BeginErrorReadLine();
			string text = "";
			StreamReader standardOutput = process.StandardOutput;
			bool flag = true;
			while (flag)
			{
				string text2 = standardOutput.ReadLine();
				if (text2 != null)
				{
					// Each line is followed by "\n\r" in that order, so lines "a" and "b" give
					// "a\n\rb\n\r".
					text = text + text2 + "\n\r";
				}
				else
				{
					flag = false;
				}
			}
			// Output has already been read to end-of-stream, so this wait only collects the exit.
			process.WaitForExit();
			process.Close();
			return text;
		}

        /// <summary>
        /// Picks a tolerance from gz. Index 1 holds a value that may carry a "+/-" prefix, and
        /// indexes 2 and 3 hold alternatives. iscao is both an input and an output and tells which
        /// kind was chosen.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static double get_tol_value(double drl, List<string> gz, ref bool iscao)
		{
			double result;
			// With fewer than four items only gz[1] is used, and gz must still have at least two
			// items.
			if (gz.Count >= 4)
			{
				double num = Conversions.ToDouble(gz[1].ToString().Replace("+/-", ""));
				// Example: gz = {"x", "+/-0.05", "0.1", "0"}. With iscao true the result is 0.1
				// and iscao stays true. With iscao false and drl 0 the result is also 0.1, and
				// iscao becomes true.
				if (iscao)
				{
					if (double.Parse(gz[2].ToString()) != 0.0)
					{
						result = double.Parse(gz[2].ToString());
					}
					else if (double.Parse(gz[3].ToString()) != 0.0)
					{
						result = double.Parse(gz[3].ToString());
					}
					else if (drl != 0.0)
					{
						iscao = false;
						result = num;
					}
					else
					{
						result = num;
					}
				}
				else if (drl != 0.0)
				{
					// A non-zero drl keeps iscao false and uses the index-1 value, 0.05 in the
					// example above.
					result = num;
				}
				else if (double.Parse(gz[2].ToString()) != 0.0)
				{
					iscao = true;
					result = double.Parse(gz[2].ToString());
				}
				else if (double.Parse(gz[3].ToString()) != 0.0)
				{
					iscao = true;
					result = double.Parse(gz[3].ToString());
				}
				else
				{
					// When both alternatives are zero, the index-1 value is used and iscao is
					// forced to false.
					iscao = false;
					result = num;
				}
			}
			else
			{
				result = Conversions.ToDouble(gz[1].ToString().Replace("+/-", ""));
			}
			return result;
		}

        /// <summary>
        /// DES-encrypts the UTF-8 bytes of data and returns Base64 text. It uses the provider's
        /// default mode and padding, CBC with PKCS7.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string DESEncrypt(string data, string key, string iv)
		{
			byte[] bytes = Encoding.UTF8.GetBytes(data);
			DESCryptoServiceProvider descryptoServiceProvider = new DESCryptoServiceProvider();
			// Key and iv are taken as ASCII bytes and must each give exactly 8 bytes, or the
			// setter throws.
			descryptoServiceProvider.Key = Encoding.ASCII.GetBytes(key);
			descryptoServiceProvider.IV = Encoding.ASCII.GetBytes(iv);
			ICryptoTransform cryptoTransform = descryptoServiceProvider.CreateEncryptor();
			return Convert.ToBase64String(cryptoTransform.TransformFinalBlock(bytes, 0, bytes.Length));
		}

        /// <summary>
        /// Reverses DESEncrypt and needs the same key and iv. Wrong values or text that is not
        /// Base64 make it throw.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string DESDecrypt(string data, string key, string iv)
		{
			byte[] array = Convert.FromBase64String(data);
			DESCryptoServiceProvider descryptoServiceProvider = new DESCryptoServiceProvider();
			descryptoServiceProvider.Key = Encoding.ASCII.GetBytes(key);
			descryptoServiceProvider.IV = Encoding.ASCII.GetBytes(iv);
			ICryptoTransform cryptoTransform = descryptoServiceProvider.CreateDecryptor();
			return Encoding.UTF8.GetString(cryptoTransform.TransformFinalBlock(array, 0, array.Length));
		}

        /// <summary>
        /// hr_setting数据库的连接串
        /// </summary>
        private static string HrConnectionString
        {
            // Rebuilt from the Constant fields on every access, so changes to them take effect on
            // the next connection.
            get { return "SERVER=" + Constant.HrSERVERADDR + ";DATABASE=hr_setting;UID=" + Constant.HrSERVERACCOUNT + ";PWD=" + Constant.HrSERVERPASSWORD + ";SslMode=Preferred;"; }
        }

        /// <summary>
        /// Looks up the user_id mapped to the current JGKZLib.Version.UserName. It returns the
        /// first column of the first row, or an empty string when there is no match.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string getUser()
		{
			MySqlConnection mySqlConnection = new MySqlConnection();
			mySqlConnection.ConnectionString = HrConnectionString;
			mySqlConnection.Open();
			MySqlCommand selectCommand = new MySqlCommand
			{
				Connection = mySqlConnection,
				CommandText = "select user_id from lbl_user where nc_user_id = @nc_user_id",
				CommandType = CommandType.Text,
				CommandTimeout = 0
			};
			// A null user name is matched as an empty string.
			selectCommand.Parameters.AddWithValue("@nc_user_id", JGKZLib.Version.UserName ?? "");
			MySqlDataAdapter mySqlDataAdapter = new MySqlDataAdapter();
			mySqlDataAdapter.SelectCommand = selectCommand;
			DataSet dataSet = new DataSet();
			mySqlDataAdapter.Fill(dataSet, "addr");
			string result;
			if (dataSet.Tables["addr"].Rows.Count > 0)
			{
				result = Conversions.ToString(dataSet.Tables["addr"].Rows[0][0]);
			}
			else
			{
				result = "";
			}
			mySqlConnection.Close();
			return result;
		}

        /// <summary>
        /// Stores user as the mapping for the current JGKZLib.Version.UserName. It deletes any
        /// existing rows first, so one row per name is left.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void setUser(string user)
		{
			MySqlConnection mySqlConnection = new MySqlConnection();
			mySqlConnection.ConnectionString = HrConnectionString;
			mySqlConnection.Open();
			MySqlCommand mySqlCommand = new MySqlCommand
			{
				Connection = mySqlConnection,
				CommandText = "delete from lbl_user where nc_user_id = @nc_user_id",
				CommandType = CommandType.Text,
				CommandTimeout = 0
			};
			mySqlCommand.Parameters.AddWithValue("@nc_user_id", JGKZLib.Version.UserName ?? "");
			mySqlCommand.ExecuteNonQuery();
			// The delete and insert run as separate statements, so if the insert fails the earlier
			// rows are already gone.
			MySqlCommand mySqlCommand2 = new MySqlCommand
			{
				Connection = mySqlConnection,
				CommandText = "insert into lbl_user (user_id,nc_user_id) values(@user_id,@nc_user_id)",
				CommandType = CommandType.Text,
				CommandTimeout = 0
			};
			mySqlCommand2.Parameters.AddWithValue("@user_id", user ?? "");
			mySqlCommand2.Parameters.AddWithValue("@nc_user_id", JGKZLib.Version.UserName ?? "");
			mySqlCommand2.ExecuteNonQuery();
			mySqlConnection.Close();
		}

        /// <summary>
        /// Uses the VB numeric test, so integers and other strings that VB accepts as numbers also
        /// return true.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool IsFloat(string str)
        {
            return Microsoft.VisualBasic.Information.IsNumeric(str);
        }

        /// <summary>
        /// Millimetres per inch. The field is public and not readonly, so any code can change it
        /// for every caller.
        /// </summary>
        public static double INCH = 25.4;
    }
}
