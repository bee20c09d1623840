using System;
using System.Collections;
using System.IO;
using System.Diagnostics;
using System.Security.Principal;
using System.Threading;
namespace Galbemex.Core.v2.Diagnostics
{
	/// <summary>
	/// Runs one external program in a job object so it and its children can be killed together,
	/// relaying stdout and stderr lines as callback events.
	/// </summary>
	public class Executer : IDisposable
	{
		string m_path = null;
		string m_args = null;
		string m_input;
		IDictionary m_environment;
		string m_currDir;
		TextReader m_fileToMonitor = null;
		System.Diagnostics.Process m_process;
		JobObject m_job = null;
		bool m_ownsObject = false;
		Thread m_stdOutThread = null;
		Thread m_stdErrThread = null;
		CB m_callback = new CB();
		public Executer()
		{
		}

		public Executer(
			string path, 
			string args,
			IDictionary environment,
			string currDir,
			string stdIn)
		{
			m_path = path;
			m_args = args;
			m_environment = environment;
			m_currDir = currDir;
			m_input = stdIn;
		}

		public Executer(string exePath, string args) : this(exePath, args, null, null, null)
		{}
		public Executer(string exePath) : this(exePath,null) 
		{}

		string Path 
		{
			get {return m_path;}
			set {ValidateSet(); m_path = value;}
		}
		string Arguments
		{
			get {return m_args;}
			set {ValidateSet(); m_args = value;}
		}
		public TextReader FileToMonitor
		{
			set 
			{
				ValidateSet();
				if (m_fileToMonitor != null)
					m_fileToMonitor.Close();
				m_fileToMonitor = value;
			}
		}
		public string FileToMonitorName
		{
			set 
			{
				ValidateSet();
				FileToMonitor = new StreamReader (value);
			}
		}
		void CloseJob()
		{
			// special handling if this executeR is the owner
			if (m_job != null)
			{
				if (m_ownsObject)
				{
					m_job.Close();
					m_ownsObject = false;
				}
				m_job = null;
			}

		}
		public JobObject Job
		{
			get {return m_job;}
			set 
			{
				ValidateSet();
				CloseJob();
				m_job = value;
			}
		}
		string Input
		{
			get {return m_input;}
			set {ValidateSet(); m_input = value;}
		}
		public IDictionary Environment
		{
			get {return m_environment;}
			set {ValidateSet(); m_environment = value;}
		}
		public string CurrentDirectory
		{
			get {return m_currDir;}
			set {ValidateSet(); m_currDir = value;}
		}
		/// <summary>
		/// Configuration may change only before Start; afterwards the process object exists.
		/// </summary>
		void ValidateSet()
		{
			if (CurrentState == State.Idle) return;
			throw new ApplicationException("Illegal to set Executer attribute after execution started");
		}

		public enum State {Idle, Executing, Done, Error};

		public System.Diagnostics.Process TheProcess {get {return m_process;}}
		public State CurrentState
		{
			get 
			{
				// There is no Error state; an exited process is Done whatever its exit code.
				if (m_process == null) return State.Idle;
				else
					if (!m_process.HasExited) return State.Executing;
					else return State.Done;
			}
		}

		// split a command line into command and arguments
		public static void Split(string commandLine, out string command, out string arguments)
		{
			string[] tmp = commandLine.Split(' ');
			command = tmp[0];
			arguments = string.Join(" ",tmp,1,tmp.Length-1);
		}
		public void Start()
		{
			ValidateSet();
			if (m_path == null)
			{
				throw new ApplicationException("Exe-/doc-path not specified!!!");
			}
			// Set up the ProcessStartInfo with the application to execute
			// and any command-line parameters.
			ProcessStartInfo startInfo = new ProcessStartInfo(m_path);
			Process proc = m_process = new Process();
			proc.StartInfo = startInfo;

			if (m_args != null)
				startInfo.Arguments = m_args;

			// Block popup Command windows?, and redirect input and output streams
			startInfo.CreateNoWindow = true;

			if (m_environment != null)
			{
				foreach (DictionaryEntry de in m_environment)
				{
					startInfo.EnvironmentVariables[de.Key.ToString()] = de.Value.ToString();
				}
			}

			// The following two commands together with
			// customized StandardOutput properties, are required for using
			// the output of a program in our code. When set to false the
			// output is not sent to the standard output, but rather as in this case
			// to our internal StandardOutput property.
			
			startInfo.RedirectStandardOutput = true;
			startInfo.RedirectStandardError  = true;
			startInfo.RedirectStandardInput = m_input != null;
			// UseShellExecute must be false for redirection and environment changes to take
			// effect.
			startInfo.UseShellExecute = false;

			// The directory context in which the command should be executed
			startInfo.WorkingDirectory = m_currDir;

			// A job given from outside is used but not closed here; a job created here is owned
			// and closed by CloseJob. Job objects exist on Windows only; elsewhere the process runs
			// without one.
			if (m_job == null && System.Environment.OSVersion.Platform == PlatformID.Win32NT)
			{
				m_job = new JobObject();
				m_ownsObject = true;
			}

			// Start the process.
			proc.Start();

			// The process is assigned after it starts, so a child spawned at once may run outside
			// the job.
			if (m_job != null)
				m_job.AddProcess(proc);

			// write necessary stuff to input, if such exists
			if (m_input != null)
			{
				proc.StandardInput.Write(m_input);
				// Closing stdin ends the input, so a program that reads it to the end can go on.
				proc.StandardInput.Close();
			}
			// Listeners must be added before Start, since Callback.add goes through ValidateSet;
			// without them output is not read.
			if (m_callback.HasListeners)
				CreateProcessMonitor();

		}
		public bool Wait(int milliSecs)
		{
			if (CurrentState == State.Idle) throw new ApplicationException("Cannot wait for process not started");
			if (CurrentState == State.Done) return true;
			// Zero or negative waits without limit.
			if (milliSecs > 0)
			{
				// The reader threads end only with the process, so a wait that runs out returns
				// without joining them.
				if (!m_process.WaitForExit(milliSecs)) return false;
			}
			else
				m_process.WaitForExit();

			// If we spawned output/error threads, wait for them to finish before returning; each
			// thread clears its own field when it ends, so the field is read once.
			Thread stdErrThread = m_stdErrThread;
			if (stdErrThread != null)
			{
				stdErrThread.Join ();
				m_stdErrThread = null;
			}
			Thread stdOutThread = m_stdOutThread;
			if (stdOutThread != null)
			{
				stdOutThread.Join ();
				m_stdOutThread = null;
			} 
			return CurrentState == State.Done;
		}

		public void Wait()
		{
			Wait(0);
		}
		/// <summary>
		/// Kill the process, but not any other processes thatwere spawned by this one. Please note
		/// that windows operating system will show a windows dialog box, this cannot be supressed by
		/// the program.
		/// </summary>
		public void KillProcess()
		{
			m_process.Kill();
			CloseJob();
		}
		/// <summary>
		/// Kill the process and all process spawned by this one
		/// </summary>
		public void KillJob()
		{
			if (m_job == null)
			{
				KillProcess();
				return;
			}
			m_job.Terminate();
			CloseJob();
		}
		void CreateProcessMonitor()
		{
			m_stdOutThread = new Thread( new ThreadStart( ProcessMonitorStdOut ) );
			m_stdErrThread = new Thread( new ThreadStart( ProcessMonitorStdErr ) );
			m_stdOutThread.Start ();
			m_stdErrThread.Start ();
		}
		void ProcessMonitorStdOut()
		{
			Thread.CurrentThread.Name = "Executer StdOut Monitor";
			// A monitored file replaces stdout as the source of log lines; stdout itself is then
			// not read.
			TextReader tr = m_fileToMonitor;
			if (tr == null)
				tr = m_process.StandardOutput;
			m_callback.Send(Galbemex.Core.v2.Diagnostics.Callback.State.Start (this));
			string line;
			while ((line = tr.ReadLine()) != null)
				m_callback.Send(new Callback.Event (this, Galbemex.Core.v2.Diagnostics.Callback.EventType.log, line));
			// Stop is sent only after the process has exited, not merely when the stream ends.
			m_process.WaitForExit();
			m_callback.Send(Galbemex.Core.v2.Diagnostics.Callback.State.Stop (this));
			m_stdOutThread = null;
		}
		void ProcessMonitorStdErr()
		{
			Thread.CurrentThread.Name = "Executer StdErr Monitor";
			string line;
			while ((line = m_process.StandardError.ReadLine()) != null)
				m_callback.Send(new Callback.Event (this, Galbemex.Core.v2.Diagnostics.Callback.EventType.error, line));
			m_process.WaitForExit();
			m_stdErrThread = null;
		}
		public event Callback.Listener Callback
		{
			add 
			{
				// Adding listeners only while idle ensures the reader threads are set up at Start.
				ValidateSet();
				m_callback.Add(value);
			}
			remove {m_callback.Remove(value);}
		}

		~Executer()
		{
			Dispose (false);
		}
		public virtual void Dispose()
		{
			Dispose (true);
		}

		/// <summary>
		/// The finalizer path does nothing; process, reader and owned job are closed only by an
		/// explicit Dispose.
		/// </summary>
		void Dispose (bool isDisposing)
		{
			if (isDisposing)
			{
				GC.SuppressFinalize (this);
				if (m_process != null)
				{
					m_process.Close();
					m_process = null;
				}
				if (m_fileToMonitor != null)
				{
					m_fileToMonitor.Close();
					m_fileToMonitor = null;
				}
				CloseJob();
			}
		}
	}
}
