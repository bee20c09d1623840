/*
 * Wraps a Windows job object handle from Kernel32 so a started process, and the processes it
 * starts, can be ended together. The constructor creates the job under the given name, or under a
 * new GUID string, and throws if no handle comes back. AddProcess assigns a process, Terminate
 * ends every process in the job, and Close releases the handle once.
 */
using System;
using System.Runtime.InteropServices;
using System.Security.Permissions;

namespace Galbemex.Core.v2.Diagnostics
{
	/// <remarks>
	/// Uses Win32 APIs (Kernel32.dll)
	/// </remarks>
	public class JobObject : IDisposable
	{
		[DllImport("Kernel32", CharSet=CharSet.Auto)]
		static extern IntPtr CreateJobObject (IntPtr ptrToSecurityStruct, string name);
		[DllImport("Kernel32", CharSet=CharSet.Auto)]
		static extern bool AssignProcessToJobObject (IntPtr hJob, IntPtr hProcess);
		[DllImport("Kernel32", CharSet=CharSet.Auto)]
		static extern bool CloseHandle (IntPtr handle);
		[DllImport("Kernel32", CharSet=CharSet.Auto)]
		static extern bool IsProcessInJob (IntPtr hJob, IntPtr hProcess, ref bool result);
		[DllImport("Kernel32", CharSet=CharSet.Auto)]
		static extern bool TerminateJobObject (IntPtr hJob, int exitCode);
		[DllImport("Kernel32", CharSet=CharSet.Auto)]
		static extern int GetLastError ();
		public JobObject () : this(System.Guid.NewGuid().ToString())
		{}
		private IntPtr m_hJob = IntPtr.Zero;
		string m_name;
		public JobObject(string name)
		{
			m_name = name;
			// A zero handle means creation failed; the last Win32 error becomes the inner
			// exception.
			m_hJob = CreateJobObject(IntPtr.Zero, m_name);
			if (m_hJob == IntPtr.Zero)
				throw new ApplicationException(
					string.Format ("Failed to create job object with name '{0}'", m_name), 
					new System.ComponentModel.Win32Exception (GetLastError()));
		}
		public void AddProcess (System.Diagnostics.Process proc)
		{
			AddProcess(proc.Handle);
		}
		public void AddProcess (IntPtr hProcess)
		{
			if (!AssignProcessToJobObject (m_hJob, hProcess))
				throw new ApplicationException 
					(string.Format ("Failed to assign process to job object with name'{0}'. Error {1}", 
					m_name, 
					GetLastError()));
		}
		public void Terminate() 
		{
			//  exit code 0xFFFFFFFF
			if (!TerminateJobObject (m_hJob, -1))
				throw new ApplicationException (
					string.Format ("Failed to terminate job object with name'{0}'. Error {1}", m_name, GetLastError()), 
					new System.ComponentModel.Win32Exception(GetLastError()));
		}
		public void Close()
		{
			// Setting the handle back to zero makes later Close calls, from Dispose and the
			// finalizer, do nothing.
			if (m_hJob != IntPtr.Zero)
			{
				CloseHandle (m_hJob);
				m_hJob = IntPtr.Zero;
			}
		}
		public void Dispose()
		{
			GC.SuppressFinalize (this);
			Dispose (true);
		}
		public void Dispose (bool disposing)
		{
			// Both the explicit Dispose and the finalizer end here, so the disposing flag makes no
			// difference.
			Close();
		}
		~JobObject()
		{
			Dispose(false);
		}
		public string Name
		{
			get {return m_name;}
		}
	}
}
