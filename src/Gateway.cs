/*
 * Drives a hidden cmd.exe process. initCommand starts it with redirected streams and echoes its
 * standard output to the console. ExcuteDosCommand then writes one command followed by "exit" and
 * blocks until the shell ends. Because of that order, each started shell serves a single command,
 * and initCommand must be called again before the next one. The string properties only store
 * values for callers.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace SyvoBex
{
    public class Gateway
	{
        private string _genesisDir;

        private string _genesisEdir;

        private string _genesisTmp;

        private string _tmpFile;

        private string _tmpScript;

        /// <summary>
        /// Holds whatever a caller sets through Com_ret. No method here reads or writes it.
        /// </summary>
        private string _com_ret;

        /// <summary>
        /// The last command line written to the shell, set by ExcuteDosCommand.
        /// </summary>
        private string _geteway;

        private string _userDomain;

        private bool INIT;

        /// <summary>
        /// The shell process created by initCommand. It is null until initCommand runs.
        /// </summary>
        public Process p;

        /// <summary>
        /// The shell's standard input. ExcuteDosCommand fails with a null reference if initCommand
        /// has not run.
        /// </summary>
        public StreamWriter cmdWriter;

        public string Com_ret
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._com_ret;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._com_ret = value;
            }
        }

        public string GenesisDir
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._genesisDir;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._genesisDir = value;
            }
        }

        public string GenesisEdir
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._genesisEdir;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._genesisEdir = value;
            }
        }

        public string GenesisTmp
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._genesisTmp;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._genesisTmp = value;
            }
        }

        public string TmpFile
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._tmpFile;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._tmpFile = value;
            }
        }

        public string TmpScript
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._tmpScript;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._tmpScript = value;
            }
        }

        private string GETEWAY
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._geteway;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._geteway = value;
            }
        }

        private string USERDOMAIN
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._userDomain;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._userDomain = value;
            }
        }

        [DllImport("kernel32.dll", EntryPoint = "GenerateConsoleCtrlEvent")]
		private static extern bool GenerateConsoleCtrlEvent(int dwCtrlEvent, int dwProcessGroupId);

		[DllImport("kernel32.dll", EntryPoint = "SetConsoleCtrlHandler")]
		private static extern bool SetConsoleCtrlHandler(IntPtr handlerRoutine, bool add);

		[DllImport("kernel32.dll", EntryPoint = "AttachConsole")]
		private static extern bool AttachConsole(int dwProcessId);

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Gateway()
        {
        }

        /// <summary>
        /// Runs a command in the shell after switching to drive C. The special name "clear" writes
        /// nothing. It always returns 0 whether or not the command succeeded.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public int SendCmd(string cmd, string args = "")
		{
			int result;
			if (cmd == "clear")
			{
				this.ExcuteDosCommand(null);
				result = 0;
			}
			else
			{
				// The "c:&&" prefix makes the shell change to drive C and run the command only if
				// that step succeeds.
				this.ExcuteDosCommand("c:&&" + cmd + " " + args);
				result = 0;
			}
			return result;
		}

		/// <summary>
		/// Writes cmd to a fixed file on a background task and returns before the write finishes.
		/// args is ignored, and each call overwrites the file.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void runScript(string cmd, string args = "")
		{
			Task.Run(delegate()
			{
				StreamWriter streamWriter = new StreamWriter("c:\\syvobex\\tmp\\dor\\a1.f", false, Encoding.Default);
				streamWriter.WriteLine(cmd);
				streamWriter.Flush();
				streamWriter.Close();
			});
		}

		/// <summary>
		/// Echoes each output line to the console. The final call at end-of-stream passes null,
		/// which prints an empty line.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void sortProcess_OutputDataReceived(object sender, DataReceivedEventArgs e)
		{
			Console.WriteLine(e.Data);
		}

		/// <summary>
		/// Starts a new shell and wires its output. Calling it again replaces p and cmdWriter with
		/// a new process.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void initCommand()
		{
            this.p = new Process();
			this.p.StartInfo.FileName = "cmd.exe";
			this.p.StartInfo.RedirectStandardOutput = true;
			this.p.StartInfo.RedirectStandardInput = true;
			this.p.StartInfo.RedirectStandardError = true;
			this.p.StartInfo.UseShellExecute = false;
			this.p.StartInfo.CreateNoWindow = true;
			this.p.Start();
			// The handler is attached before reading begins, so no output line is missed.
			this.p.OutputDataReceived += this.sortProcess_OutputDataReceived;
			this.p.BeginOutputReadLine();
			// Error output is read with no handler, so it is discarded rather than left to fill
			// its pipe.
			this.p.BeginErrorReadLine();
			this.cmdWriter = this.p.StandardInput;
		}

		/// <summary>
		/// Sends one command and then "exit", and blocks until the shell has exited. Null sends
		/// nothing and only ensures AutoFlush is on.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void ExcuteDosCommand(string cmd)
		{
			// Setting AutoFlush sticks, so this loop runs at most once and makes every WriteLine
			// reach the shell at once.
			while (!this.cmdWriter.AutoFlush)
			{
				this.cmdWriter.AutoFlush = true;
				Thread.Sleep(64);
			}
			if (cmd != null)
			{
				this._geteway = cmd;
				this.cmdWriter.WriteLine(this._geteway);
				while (!this.cmdWriter.AutoFlush)
				{
					this.cmdWriter.AutoFlush = true;
					Thread.Sleep(64);
				}
				this.cmdWriter.WriteLine("exit");
				Thread.Sleep(200);
				Thread.Sleep(1000);
				// Waits with no time limit. A command that never finishes keeps the caller
				// blocked.
				while (!this.p.HasExited)
				{
					Thread.Sleep(64);
				}
			}
		}

		/// <summary>
		/// Blocks the calling thread for ms milliseconds and always returns true. -1 waits forever,
		/// and other negative values throw.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static bool Dalay(int ms)
		{
			Thread.Sleep(ms);
			return true;
		}
	}
}
