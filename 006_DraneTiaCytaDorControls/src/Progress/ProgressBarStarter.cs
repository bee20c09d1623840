using System;
using System.Runtime.InteropServices;
using System.Threading;

namespace DraneTia.CytaDor.Controls.Progress
{
	public class ProgressBarStarter
	{
		/// <summary>
		/// Thread, handle and form are static, so every ProgressBarStarter instance shares one
		/// progress bar.
		/// </summary>
		static Thread thread;
		/// <summary>
		/// param hWndChild: handle to the child window
		/// param hWndParent: handle to the new parent window
		/// </summary>
		[DllImport("user32.dll", CharSet = CharSet.Unicode)]
		static extern uint SetParent(int hWndChild, int hWndParent);

		/// <summary>
		/// param handle 1: handle to window
		/// param handle 2: message
		/// param handle 3: first message parameter
		/// param handle 4: second messasge parameter
		/// </summary>
		[DllImport("user32.dll", CharSet = CharSet.Unicode)]
		static extern uint SendMessage(int hWnd, int msg, int wParam, int lParam);

		const int WA_INACTIVE = 0; // deactivated 
		const int WM_NCACTIVATE = 0x0086; // nonclient-area active state 
		const int WM_CLOSE = 0x0010;
		/// <summary>
		/// HWND_MESSAGE as a parent turns the form into a message-only window, taking it off the
		/// host before it closes.
		/// </summary>
		const int HWND_MESSAGE = -3;
		static IntPtr handle;
		static FormProgressBar formProgressBar;

		public ProgressBarStarter()
		{
			// Resets the shared handle even if a bar from another instance is still running.
			handle = IntPtr.Zero;
		}

		/// <summary>
		/// Signalled by the worker once the form exists and is placed on the host.
		/// </summary>
		static readonly ManualResetEvent formReady = new ManualResetEvent(false);

		private static void OnFormThread(Action action)
		{
			if (formProgressBar.InvokeRequired)
			{
				formProgressBar.Invoke(action);
			}
			else
			{
				action();
			}
		}

		/// <summary>
		/// Gets or sets the left side of the progress bar
		/// </summary>
		public int Left
		{
			get
			{
				if (formProgressBar != null)
				{
					return formProgressBar.Left;
				}
				else
				{
					return 0;
				}
			}
			set
			{
				if (formProgressBar != null)
				{
					OnFormThread(() => formProgressBar.Left = value);
				}
			}
		}

		/// <summary>
		/// Gets or sets the top of the progress bar
		/// </summary>
		public int Top
		{
			get
			{
				if (formProgressBar != null)
				{
					return formProgressBar.Top;
				}
				else
				{
					return 0;
				}
			}
			set
			{
				if (formProgressBar != null)
				{
					OnFormThread(() => formProgressBar.Top = value);
				}
			}
		}

		/// <summary>
		/// Gets or sets the current position of the progress bar
		/// </summary>
		public int ProgressValue
		{
			get
			{
				if (formProgressBar != null)
				{
					return formProgressBar.ProgressValue;
				}
				else
				{
					return 0;
				}
			}
			set
			{
				if (formProgressBar != null)
				{
					OnFormThread(() => formProgressBar.ProgressValue = value);
				}
			}
		}

		/// <summary>
		/// Gets or sets the width of the progress bar
		/// </summary>
		public int ProgressWidth
		{
			get
			{
				if (formProgressBar != null)
				{
					return formProgressBar.ProgressWidth;
				}
				else
				{
					return 0;
				}
			}
			set
			{
				if (formProgressBar != null)
				{
					// Setting a different width first forces a real change, so the form redraws
					// even when the value is unchanged.
					OnFormThread(() =>
					{
						formProgressBar.ProgressWidth = value + 1; // refresh
						formProgressBar.ProgressWidth = value;
					});
				}
			}
		}

		/// <summary>
		/// Returns the handle of the parent of the progress bar
		/// </summary>
		public IntPtr ParentHandle
		{
			get
			{
				return handle;
			}
		}

		/// <summary>
		/// Wraps up the progressBar control
		/// </summary>
		public void Stop()
		{
			try
			{
				// Any failure here is swallowed, including when Start was never called and the
				// form is null.
				SetParent(formProgressBar.Handle.ToInt32(), HWND_MESSAGE);
				// WM_CLOSE is sent to the form's own handle, so its message loop closes it before
				// the thread is stopped.
				SendMessage(formProgressBar.Handle.ToInt32(), WM_CLOSE, 0, 0);
				thread.Abort();
			}
			catch
			{
			}
		}

		/// <summary>
		/// Starts Progress bar control
		/// </summary>
		/// <param name="parent"></param>
		public void Start(int parent)
		{
			if (thread != null && thread.IsAlive)
			{
				Stop();
			}
			formReady.Reset();
			thread = new Thread(RunProgress);
			// The bar runs on its own STA thread with its own message loop, so it keeps painting
			// while the caller is busy.
			thread.SetApartmentState(ApartmentState.STA);
			thread.IsBackground = false;
			thread.Priority = ThreadPriority.Highest;
			thread.Start(parent);
			// Pumps the caller's messages until the worker has created the form, so the
			// properties see it once Start returns.
			while (!formReady.WaitOne(10) && thread.IsAlive)
			{
				System.Windows.Forms.Application.DoEvents();
			}
		}

		/// <summary>
		/// Creates progress bar control, populates the parent property, and runs the control
		/// </summary>
		/// <param name="parent"></param>
		static void RunProgress(Object parent)
		{
			//Make a new ProgressBar control
			formProgressBar = new FormProgressBar();
			// Reading Handle creates the window now, so SetParent below has a real handle.
			handle = formProgressBar.Handle;
			//set the progess bar on the client
			formProgressBar.Left = 10;
			formProgressBar.Top = 35;
			// The form becomes a child of the host window, placed at (10, 35) within it.
			SetParent(formProgressBar.Handle.ToInt32(), (int)parent);
			// Sends WA_INACTIVE so the caption is drawn inactive and the host keeps its active
			// look.
			SendMessage(formProgressBar.Handle.ToInt32(), WM_NCACTIVATE, WA_INACTIVE, 0);
			//set the intial state of the progress bar
			formProgressBar.ProgressValue = 1;
			formProgressBar.ProgressValue = 0;
			formReady.Set();
			System.Windows.Forms.Application.DoEvents();
			// Blocks until the form closes, which Stop triggers with WM_CLOSE.
			System.Windows.Forms.Application.Run(formProgressBar);
		}
	}
}
